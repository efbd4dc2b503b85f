/*
 * Serializable enum naming three scroll directions, the last combining both.
 */
using System;

[Serializable]
public enum ScrollDirection
{
    LeftToRight,
    DownToUp,
    LeftToRightAndDownToUp,
}
