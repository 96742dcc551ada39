/*
 * Keeps the chosen play mode in a static that survives scene loads.
 */
using System;

[Serializable]
public class set_score
{
    [NonSerialized]
    public static Status play_status;
}

[Serializable]
public enum Status
{
    Single_player = 0,
    Double_player = 1,
}

[Serializable]
public enum User
{
    first_user = 0,
    seconds_user = 1,
}
