using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Guided tutorial mission 4 (advertising). An adviser steps through text IDs 80..85 and then 124;
/// arrows and the Next and Back buttons are switched per step.
/// </summary>
public class MissionAdvert : MonoBehaviour
{
	//From Objects
	public Text m_kMissionAdvice = null;
	public Button m_kMissionNext = null;
	public Button m_kMissionBack = null;
	public Text m_kMissionNextText = null;
	public Text m_kMissionBackText = null;
	public GameObject[] m_kArrowsStage1 = null;
	public GameObject m_kAdviser = null;

	//Scripts
	private Advert m_kAdvertScript;
	private AdvertGUIHelper m_kAdvertHelperScript;
	private Hud m_kHudScript;

	//Others
	private Animation m_kAdviserAnim;
	private GameManager m_kGameManager;

	private int m_nTextID;

	// For Animation Purposes
	private int m_nAnimStops;
	private float m_fSecondsToStop;

	private void Awake()
	{
		//create scripts
		m_kAdvertScript = GameObject.Find("Scripts").GetComponent<Advert>();
		m_kAdvertHelperScript = GameObject.Find("Scripts").GetComponent<AdvertGUIHelper>();
		m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
		m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();
		m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		//Anim Work
		m_nAnimStops = 0;
		m_fSecondsToStop = 0;

		//If we are in the tutorial
		if(GameData.Instance.MISSION)
		{
			// Missions from 6 onward skip all tutorial blocking.
			if(GameData.Instance.MISSION_NUMBER >= 6)
			{
				return;
			}
			//Block Stuff
			m_kAdvertScript.bBlockEscape 		= true;
			m_kAdvertScript.bBlockAdvert 		= true;
			m_kAdvertScript.bBlockAdvertBack 	= true;
			m_kAdvertScript.bBlockCompany 		= true;
			m_kAdvertScript.bBlockProduct 		= true;
			m_kAdvertScript.bBlockTradefair 	= true;
			m_kAdvertScript.bBlockPopUp 		= true;
			m_kAdvertScript.bBlockPopUpBack		= true;

			//Block Map-View
			m_kHudScript.bBlockOptions = false;
			m_kHudScript.bBlockSpeed = true;

			int nMissionNumber = GameData.Instance.MISSION_NUMBER;
			switch(nMissionNumber)
			{
				case 4: //advert formula: build 1 advertisement for new product of own company
					m_kMissionBackText.text  = (Texts.Menu("Back"));
					m_kMissionBack.gameObject.SetActive(false);
					m_kMissionNextText.text  = (Texts.Menu("Next"));
					m_kMissionNext.gameObject.SetActive(true);

					// Resumes one step after the last saved text ID.
					m_nTextID = GameData.Instance.MISSION_TEXT + 1;

					GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

					//Get first advice
					GiveAdvice(m_nTextID);
					m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);

					//init
					makeChange();
				break;
			default:
				break;
			}   
		}
    }


	void Update()
	{
		// The mobile map button is shown only while escape is not blocked.
		m_kHudScript.bMobileMapButton = !m_kAdvertScript.bBlockEscape;
	}

	/// <summary>
	/// Runs the step for the current m_nTextID, then plays its voice and shows its text. Only
	/// mission 4 has steps.
	/// </summary>
	private void makeChange()
	{
		m_kMissionBackText.text  = (Texts.Menu("Back"));
		m_kMissionNextText.text  = (Texts.Menu("Next"));

		int nMissionNumber = GameData.Instance.MISSION_NUMBER;
		switch(nMissionNumber)
		{
			case 4: //advert formula: build 1 advertisement for new product of own company
			switch(m_nTextID)
			{
			case 80: //here nothing happens, b.c. button disabled
				m_kMissionBack.gameObject.SetActive(false);
				break;
			case 81: //here arrows of menu
				// Saves progress at this step so a reload resumes after it.
				GameData.Instance.MISSION_TEXT = m_nTextID;
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNext.gameObject.SetActive(false);
				m_kArrowsStage1[0].SetActive(true);
				m_kArrowsStage1[1].SetActive(true);
				m_kAdvertScript.bBlockAdvert = false;
				m_kAdvertScript.bBlockProduct = false;
				// These coroutines poll until the player opens each panel; each finished full
				// ChangeCanvas advances the text ID by one.
				StartCoroutine(ChangeCanvas(new int[2]{0,1}, new int[1]{2}, 0.1f, m_kAdvertScript.m_kAdvertPanel));
				StartCoroutine(ChangeCanvas(new int[1]{2}, new int[1]{3}, 0.1f, m_kAdvertScript.m_kProductPanel));
				StartCoroutine(ChangeCanvas(new int[0], 0.1f, m_kAdvertScript.m_kProductPanel));
				break;
			case 82: //arrow on 4x4-Fields
				m_kAdvertScript.bBlockAdvert = true;
				m_kAdvertScript.bBlockProduct = true;
				break;
			case 83:
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNext.gameObject.SetActive(false);
				m_kArrowsStage1[3].SetActive(false);
				m_kArrowsStage1[4].SetActive(true);
				m_kAdvertScript.bBlockTradefair = false;
				StartCoroutine(ChangeCanvas(new int[1]{4}, 0.1f, m_kAdvertScript.m_kTradefairPanel));
				break;
			case 85:
				// Jumps to the closing text 124, where Next becomes "Quit" and onNext archives the
				// mission. The step before is saved, so a reload resumes here and comes back to 124.
				m_nTextID = 124;
				GameData.Instance.MISSION_TEXT = 84;
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNext.gameObject.SetActive(true);
				m_kAdvertScript.bBlockTradefair = true;
				m_kMissionNextText.text  = (Texts.Menu("Quit"));
				break;
			default:
				break;
			}
			GiveAdvice(m_nTextID);
			m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
			break;
		default:
			break;
		}
	}

	private void GiveAdvice(int nID)
	{
		// play animation & repeat for second 1 to 4 (wait till finish)
		m_kAdviserAnim.Play("Advisor_speak");
		m_kAdviserAnim.wrapMode = WrapMode.Loop;
		// A failing voice lookup is swallowed, so the speak animation keeps looping with no timed
		// stop.
		try{        
			float fSeconds = m_kGameManager.Sound.playVoice(nID.ToString());
			StartCoroutine(StopGivingAdvice(fSeconds));
		}
		catch
		{
		}
	}

	private IEnumerator ChangeCanvas(int[] anArrowIDToHide, float fTimeInSeconds, GameObject kCanvas, bool bIsActive = true)
	{
		//wait anyway
		yield return new WaitForSeconds(fTimeInSeconds);

		//change me first or wait me second?
		if(kCanvas.activeSelf == bIsActive)
		{
			foreach(int nID in anArrowIDToHide)
			{
				m_kArrowsStage1[nID].SetActive(false);
			}
			m_kMissionBack.gameObject.SetActive(false);
			m_kMissionNext.gameObject.SetActive(true);
			m_nTextID++;
			makeChange();
		}
		else
		{
			StartCoroutine(ChangeCanvas(anArrowIDToHide, fTimeInSeconds, kCanvas, bIsActive));
		}
	}

	private IEnumerator ChangeCanvas(int[] anArrowIDToHide, int[] anArrowIDToShow, float fTimeInSeconds, GameObject kCanvas, bool bIsActive = true)
	{
		//wait anyway
		yield return new WaitForSeconds(fTimeInSeconds);
		
		//change me first or wait me second?
		if(kCanvas.activeSelf == bIsActive)
		{
			foreach(int nID in anArrowIDToHide)
			{
				m_kArrowsStage1[nID].SetActive(false);
			}
			foreach(int nID in anArrowIDToShow)
			{
				m_kArrowsStage1[nID].SetActive(true);
			}
			
		}
		else
		{
			StartCoroutine(ChangeCanvas(anArrowIDToHide, anArrowIDToShow, fTimeInSeconds, kCanvas, bIsActive));
		}
	}

	private IEnumerator KillArrow(int nArrowID, float fTimeInSeconds, GameObject kCanvas, bool bIsActive = true)
	{
		//wait anyway
		yield return new WaitForSeconds(fTimeInSeconds);
		
		//change me first or wait me second?
		if(kCanvas.activeSelf == bIsActive)
		{
			m_kArrowsStage1[nArrowID].SetActive(false);

		}
		else
		{
			StartCoroutine(KillArrow(nArrowID, fTimeInSeconds, kCanvas, bIsActive));
		}
	}

	private IEnumerator StopGivingAdvice(float fTimeInSeconds)
	{
		// Counts overlapping voice lines, each one, however long. Only the last one to finish
		// returns the adviser to idle; it is stopped at 95% of the clip length.
		if(fTimeInSeconds > m_fSecondsToStop)
		{
			m_fSecondsToStop = fTimeInSeconds;
		}
		m_nAnimStops++;
		yield return new WaitForSeconds(fTimeInSeconds*0.95f);
		if(m_nAnimStops == 1)
		{
			m_kAdviserAnim.CrossFade("Advisor_idle");
			m_kAdviserAnim.wrapMode = WrapMode.Loop;
			m_nAnimStops = 0;
		}
		else
		{
			m_nAnimStops--;
		}
	}

	//BUTTON CLICKS
	public void onNext()
	{
		// At the final text, Next archives mission 4 instead of advancing.
		if(GameData.Instance.MISSION_NUMBER == 4 && m_nTextID == 124)
		{
			Tools.findGameObject<GameManager>("GameManager").archiveMission(4);
		}
		else{
			m_nTextID++;
			makeChange();
		}
	}

	public void onBack()
	{
		// No lower bound; the step-80 case hides Back so the ID cannot drop below 80 from here.
		m_nTextID--;
		makeChange();
	}
}
