using System;

/// <summary>
/// A member of staff or an applicant. Quality and speed are stars (up to Defines.Employees.MaxQuality
/// and MaxSpeed), happiness is a share from 0 to 1, the wage is per month (per project for a
/// project-based contract).
/// </summary>
[Serializable]
public class Employee
{
    public string Name { get; set; }
    public int Age { get; set; }
    public EmployeePosition Position { get; set; }
    public EmployeeContract Contract { get; set; }
    public int Wage { get; set; }
    public int Quality { get; set; }
    public int Speed { get; set; }
    public float Happiness { get; set; }
    public bool InProject { get; set; }
    public string AssignedProject { get; set; }

    public Employee(string sName, int nAge, EmployeePosition ePosition, EmployeeContract eContract, int nWage, int nQuality, int nSpeed)
    {
        Name = sName;
        Age = nAge;
        Position = ePosition;
        Contract = eContract;
        Wage = nWage;
        Quality = nQuality;
        Speed = nSpeed;
        Happiness = 0.5f;
        InProject = false;
        AssignedProject = string.Empty;
    }
}
