/// <summary>
/// How an engine is licensed to others; new engines start at None.
/// </summary>
public enum EngineLicense
{
    None,
    Complete,
    Projectbased
}
