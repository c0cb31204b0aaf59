/*
 * Block variants valued 1 to 3, so the default value 0 matches none.
 */
using UnityEngine;

public enum BlockType {
    Block = 1,
    BlockWithApproachLeft,
    BlockWithApproachRight
}
