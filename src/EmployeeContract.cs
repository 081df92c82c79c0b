/// <summary>
/// 11 + the value is the key of the contract's text in Texts.Misc.
/// </summary>
public enum EmployeeContract
{
    Freelancer = 1,
    Employee = 2,
    Projectbased = 3
}
