/*
 * An Employee kind adding nothing of its own; the constructor passes every argument to Employee.
 */
using System;

[Serializable]
public class GraphicArtist : Employee
{
    public GraphicArtist(string sName, int nAge, EmployeePosition ePosition, EmployeeContract eContract, int nWage, int nQuality, int nSpeed)
        : base(sName, nAge, ePosition, eContract, nWage, nQuality, nSpeed)
    {
    }
}
