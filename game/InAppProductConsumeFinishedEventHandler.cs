/*
 * Handler signature that takes a sender and an InAppProductConsumeFinishedEventArgs payload.
 */
using UnityEngine;

public delegate void InAppProductConsumeFinishedEventHandler(object sender, InAppProductConsumeFinishedEventArgs args);
