using System;

/// <summary>
/// Game-wide events. They are plain fields, so any script can raise them as well as handle them.
/// </summary>
public static class EventManager
{
    public static Action buildingPhaseStarted;
    public static Action buildingPhaseEnded;
    public static Action buildingModeSwitched;
    public static Action gameOvered;
}
