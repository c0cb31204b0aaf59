/*
 * Download states valued 1 to 4, so the default value 0 matches none.
 */
using UnityEngine;

public enum DownloadStatus {
    NotStatred = 1,
    OnProgrss,
    Finished,
    Failed,
}
