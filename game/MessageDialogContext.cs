/*
 * Dialog contexts valued from 0, so an unset value reads as Quit.
 */
using UnityEngine;

public enum MessageDialogContext {
    Quit,
    Restart
}
