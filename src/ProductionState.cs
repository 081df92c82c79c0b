/// <summary>
/// The stages of a box, in the order a box passes through them.
/// </summary>
public enum ProductionState
{
    Production,
    Distribution,
    Marketing
}
