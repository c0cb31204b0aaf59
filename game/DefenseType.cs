/*
 * Defense types with only Perimeter, valued 1; the default value 0 is unnamed.
 */
using UnityEngine;

public enum DefenseType {
    Perimeter =1,
}
