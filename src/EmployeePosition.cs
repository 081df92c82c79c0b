/// <summary>
/// An employee's rank; the value is the key of its text in Texts.Misc.
/// </summary>
public enum EmployeePosition
{
    Newbie,
    Junior,
    Intermediate,
    Professional,
    Expert,
    Senior
}
