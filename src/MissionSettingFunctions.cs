/*
 * Reads saved mission progress and turns it into button states on the mission select screen, then
 * shows the details of a chosen mission and starts it through MissionData. The progress file is
 * read from the working directory, from persistentDataPath on mobile, or from the Documents folder
 * otherwise. It holds either one int or a "tutorial;missions" string. Buttons 0 to 4 form the
 * tutorial track and 5 onward the play track. onMissionSelect records the chosen ID that
 * onStartMission later uses.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;

public class MissionSettingFunctions : MonoBehaviour
{
	//Declare fields connected to gameObjects
	public GameObject m_kTutorialSettingsPanel;
	public GameObject m_kMissionsSettingsPanel;
	public Image kImgBackground;
	public GameObject m_kMainMenuPanel;
	//here: Mission data
	
	public Sprite m_kUnavailableMission;
	public Sprite m_kAvailableMission;
	public Sprite m_kCompletedMission;

	public Text[] akMissionHeader;
	public Text[] akMissionTitle;
	public Text[] akMissionDesc;

	public Button[] m_kMissionButtons;
	private int m_nSelectedMission;

	//custom scripts
	private MissionData m_kMissions;

	// progress files only hold an int or a string; refuse any other type
	private sealed class PrimitiveOnlyBinder : System.Runtime.Serialization.SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			throw new System.Runtime.Serialization.SerializationException("Unexpected type in mission overview: " + typeName);
		}
	}

	public void Start()
	{
		// start new game
		m_kMissions = new MissionData();

		// check progress, take care of missions & set correct sprites
		checkMissionProgress();
	}

	/// <summary>
	/// Returns the clamped pair {tutorial, missions}. Example: a stored "3;7" marks buttons 0 to 2
	/// completed, 3 available, 5 and 6 completed and 7 available; a stored int 2 sets both counters
	/// to 2, so the play counter is raised to 5 and button 5 is only available.
	/// </summary>
	public int[] checkMissionProgress()
	{
		int nTutorialMission = 0;
		int nMissions = 0;
		
		// The branches differ only in the file's folder; a missing file leaves both counters at 0,
		// which makes tutorial button 0 and play button 5 available.
		if (!Defines.MAC_GAME_STORE && !Defines.MOBILE) {
			if(File.Exists("missionOverview.gt2s"))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new PrimitiveOnlyBinder();
				using(FileStream file = File.Open("missionOverview.gt2s",FileMode.Open))
				{
					object nMission = bf.Deserialize(file);
				
					// A string value makes the int cast throw InvalidCastException, so the catch
					// parses the two semicolon-separated parts instead.
					try{
						// versions before 1.3
						nTutorialMission=(int)nMission;
						nMissions=(int)nMission;
					}
					catch{
						// from version 1.3
						nTutorialMission = int.Parse(((string)nMission).Split(';')[0]);
						nMissions = int.Parse(((string)nMission).Split(';')[1]);
					}
				}
				
			}
		} else if (Defines.MOBILE) {
			if(File.Exists(Application.persistentDataPath + "/Game Tycoon 2/missionOverview.gt2s"))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new PrimitiveOnlyBinder();
				using(FileStream file = File.Open(Application.persistentDataPath + "/Game Tycoon 2/missionOverview.gt2s",FileMode.Open))
				{
					object nMission = bf.Deserialize(file);
				
					// Same int-or-string parsing as the first branch.
					try{
						// versions before 1.3
						nTutorialMission=(int)nMission;
						nMissions=(int)nMission;
					}
					catch{
						// from version 1.3
						nTutorialMission = int.Parse(((string)nMission).Split(';')[0]);
						nMissions = int.Parse(((string)nMission).Split(';')[1]);
					}
				}
				
			}
		}else{
			if(File.Exists(System.Environment.GetFolderPath(
				System.Environment.SpecialFolder.MyDocuments) + "/Game Tycoon 2/missionOverview.gt2s"))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new PrimitiveOnlyBinder();
				using(FileStream file = File.Open(System.Environment.GetFolderPath(
					System.Environment.SpecialFolder.MyDocuments) + "/Game Tycoon 2/missionOverview.gt2s",FileMode.Open))
				{
					object nMission = bf.Deserialize(file);
				
					try{
						// versions before 1.3
						nTutorialMission=(int)nMission;
						nMissions=(int)nMission;
					}
					catch{
						// from version 1.3
						nTutorialMission = int.Parse(((string)nMission).Split(';')[0]);
						nMissions = int.Parse(((string)nMission).Split(';')[1]);
					}
				}
				
			}
		}

		// set all buttons OFF, unavailable
		foreach(Button kMission in m_kMissionButtons)
		{
			kMission.interactable = false;
			kMission.image.sprite = m_kUnavailableMission;
		}

		// Tutorial progress is capped at 5, so a finished tutorial marks buttons 0 to 4 completed
		// and points at button 5, which the play track also uses; play progress never goes below
		// 5.
		if(nTutorialMission > 4){
			nTutorialMission = 5;
		}
		if(nMissions < 5)
		{
			nMissions = 5;
		}


		// first Turn available missions on:
		m_kMissionButtons[nTutorialMission].interactable = true;
		m_kMissionButtons[nTutorialMission].image.sprite = m_kAvailableMission;

		m_kMissionButtons[nMissions].interactable = true;
		m_kMissionButtons[nMissions].image.sprite = m_kAvailableMission;


		// second Turn completed missions on:
		// tutorial:
		for (int i = 0; i < nTutorialMission; i++)
		{
			m_kMissionButtons[i].interactable = true;
			m_kMissionButtons[i].image.sprite = m_kCompletedMission;
		}

		// play:
		for(int i = 5; i < nMissions; i++)
		{
			m_kMissionButtons[i].interactable = true;
			m_kMissionButtons[i].image.sprite = m_kCompletedMission;
		}

		return new int[2]{nTutorialMission, nMissions};
	}

	public void onStartMission()
	{
		// Start does nothing until a mission is chosen; onBack clears the choice with its texts.
		if(m_nSelectedMission == 0)
			return;
		m_kMissions.StartMission(m_nSelectedMission.ToString());
	}

	// GUI functions
	public void onBack()
	{	
		//close mission panels
		m_kTutorialSettingsPanel.SetActive(false);
		m_kMissionsSettingsPanel.SetActive(false);
		kImgBackground.gameObject.SetActive(false);

		//clear texts
		akMissionHeader[0].text = string.Empty;
		akMissionTitle[0].text = string.Empty;
		akMissionDesc[0].text = string.Empty;
		akMissionHeader[1].text = string.Empty;
		akMissionTitle[1].text = string.Empty;
		akMissionDesc[1].text = string.Empty;
		m_nSelectedMission = 0;

		//open main panel
		m_kMainMenuPanel.SetActive(true);
	}

	public void onMissionSelect(int nMissionID)
	{
		m_nSelectedMission = nMissionID;
		
		// The first entry must hold the header and title separated by a colon, else Split(':')[1]
		// throws; the second entry is the description. Text sets 0 and 1 receive the same values.
		List<string> asMission = m_kMissions.GetMissionData(m_nSelectedMission.ToString());
		akMissionHeader[0].text = asMission[0].Split(':')[0];
		akMissionTitle[0].text = asMission[0].Split(':')[1];
		akMissionDesc[0].text = asMission[1];
		akMissionHeader[1].text = asMission[0].Split(':')[0];
		akMissionTitle[1].text = asMission[0].Split(':')[1];
		akMissionDesc[1].text = asMission[1];
	}

}
