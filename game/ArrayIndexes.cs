/*
 * Serializable class that holds a single int array of indexes.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrayIndexes {
    public int[] indexes;
}
