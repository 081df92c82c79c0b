/// <summary>
/// Arithmetic helpers.
/// </summary>
public static class Calculator
{
    /// <summary>The value's place in [fInMin, fInMax], carried over linearly to [fOutMin, fOutMax].</summary>
    public static float Map(float fValue, float fInMin, float fInMax, float fOutMin, float fOutMax)
    {
        return fOutMin + (fValue - fInMin) * (fOutMax - fOutMin) / (fInMax - fInMin);
    }
}
