using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An applicant on the university's board: name, age, position, wage, stars and contract.
/// </summary>
public class EmployeeNode : MonoBehaviour
{
    public Text Name;
    public Text Birthday;
    public Text Position;
    public Text Money;
    public Text MoneyContent;
    public Text Quality;
    public Image[] QualityStars;
    public Text Speed;
    public Image[] SpeedStars;
    public Text Contract;
    public Text ContractContent;
}
