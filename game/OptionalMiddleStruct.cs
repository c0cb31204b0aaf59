/*
 * Value struct that groups a name, a Unity Color and a float drag value.
 */
using UnityEngine;

public struct OptionalMiddleStruct {
    public string     name;
    public Color      color;
    public float      drag;
}
