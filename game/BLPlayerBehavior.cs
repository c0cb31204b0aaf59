/*
 * Builds runtime behavior trees and classifies integer ids. InstantiateTree makes a
 * BTPlayerBehaviorT0 for TreeType.Player, Type maps such an instance back, and IsAction and
 * IsDecorator test which id range a number falls in.
 */
using System;
using Behave.Runtime;

public class BLPlayerBehavior
{
    /// <summary>
    /// Action ids run from 1 to 21 with no gaps, Unknown included, so IsAction's range check covers
    /// exactly these values.
    /// </summary>
    public enum ActionType
    {
        Block                 = 1,
        CheckBlock            = 2,
        CheckDefensivePass    = 3,
        CheckHit              = 4,
        CheckIdle             = 5,
        CheckPass             = 6,
        CheckSet              = 7,
        CheckWalkBack         = 8,
        CheckWalkFront        = 9,
        CheckWalkLeft         = 10,
        CheckWalkRight        = 11,
        DefensivePass         = 12,
        Hit                   = 13,
        Idle                  = 14,
        Pass                  = 15,
        Set                   = 16,
        WalkBack              = 17,
        WalkFront             = 18,
        WalkLeft              = 19,
        WalkRight             = 20,
        Unknown               = 21,
    };

    public enum DecoratorType
    {
        /// <summary>
        /// Continues the action numbering, so the decorator id is 22 and never overlaps an action
        /// id.
        /// </summary>
        Unknown               = 22,
    };

    public enum PriorityType
    {
        Unknown               = 0,
    };

    public enum ContextType
    {
        Unknown               = 1,
    };

    public enum TreeType
    {
        Player                = 0,
        Unknown               = 1,
    };

    public static Behave.Runtime.Tree InstantiateTree(TreeType treeType, IAgent agent)
    {
        switch (treeType)
        {
            case TreeType.Player: return new BTPlayerBehaviorT0(agent);
            // Any other TreeType, including Unknown, yields null, so callers must check the
            // result.
            default: return null;
        }
    }

    public static TreeType Type(Behave.Runtime.Tree tree)
    {
        if (tree is BTPlayerBehaviorT0) return TreeType.Player;
        return TreeType.Unknown;
    }

    public static bool IsAction(int id)
    {
        return id >= 1 && id <= 21;
    }

    public static bool IsDecorator(int id)
    {
        // Only 22 passes, the single decorator id.
        return id >= 22 && id <= 22;
    }
};
