/*
 * Dialog outcomes valued from 0, so an unset value reads as Yes.
 */
using UnityEngine;

public enum DialogResult {
    Yes,
    No,
    Ok,
    Cancel
}
