/*
 * Holds the background image and name label of a game list header.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameListHeader : MonoBehaviour {

	public Image m_kImage;
	public Text m_kName;

}
