/// <summary>
/// The two halves of a day; the game starts by day, in the building phase.
/// </summary>
public enum Phase
{
    BuildingPhase,
    CombatPhase
}
