/*
 * Declares seven button kinds, each pinned to an explicit integer value.
 */
using System;

[Serializable]
public enum ButtonKind
{
    Mainmenu = 0,
    replay = 1,
    facebook = 2,
    next = 3,
    Resume = 4,
    Replay = 5,
    Pause = 6,
}
