/*
 * Holds product identifiers and UI references for one game list row, as public fields set by other
 * code.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameListButton : MonoBehaviour {

    public int m_nProductType;
    public int m_nProductID;

	public Button 	m_kButton;
	public Image 	m_kImage;
	public Text 		m_kName;
	public Text 		m_kStatus;
	public Text 		m_kScore;
	public Text 		m_kBugs;
	public Button 	m_kPatch;
}
