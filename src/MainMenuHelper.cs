/*
 * Localizes the labels of the main menu, options, mission select, load/save, alert and in-game
 * menu panels through Texts lookups. It also fills the option combo boxes for resolution, language
 * and currency from GameData and the supported screen modes. Start writes all captions, sets the
 * toggles and the music slider from GameData, keeps the object alive across scene loads and hides
 * the resolution picker on mobile. The combo boxes are filled only when initializeComboxBoxes is
 * called, and only once. Picking a language stores it in GameData and reruns every caption update
 * here and in the active scene, while picking a resolution only records it in Resolution.
 */
using Kender.uGUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuHelper : MonoBehaviour
{
	/// <summary>
	/// Width and height of the last resolution picked in the combo box; it stays Vector2.zero until
	/// onResolution runs.
	/// </summary>
	public Vector2 Resolution { get { return m_kResolution; } set{ m_kResolution = value; } }

	//for combo
	public ComboBox m_kLanguageComboBox = null;
	public ComboBox m_kMonetarySystemComboBox = null;
	public ComboBox m_kResolutionComboBox = null;

	//combo
	private List<Resolution > m_akResolutions = new  List<Resolution>();
	/// <summary>
	/// Holds the five language items in index order 0 to 4. updateLanguage recaptions them by
	/// index, so initLanguageItems must have run before it.
	/// </summary>
	private List<ComboBoxItem> m_akLanguageItems = new  List<ComboBoxItem>();

	//toggle
	public Toggle m_kMessageSystemAll = null;
	public Toggle m_kMessageSystemImportantOnly = null;
	public Toggle m_kHelpSystem = null;
	public Toggle m_kAntiAliasingToggle = null;

	//sliders
	public Slider m_kSfxSlider = null;
	public Slider m_kMusicSlider = null;

	//in start menu
	public Text[] akBtnTexts = null;

	//labeltexts
	//-game settings labeltexts
	public Text m_kGameplaySettingsText = null;
	public Text m_kGraphicSettingsText = null;
	public Text m_kAudioSettingsText = null;

	
	
	//subtext in gameplay settings
	public Text m_kSubTextLanguage = null;
	public Text m_kSubTextMessageSystemHeader = null;
	public Text m_kSubTextMessageSystem1 = null;
	public Text m_kSubTextMessageSystem2 = null;
	public Text m_kSubTextHelpSystemHeader = null;
	public Text m_kSubTextHelpSystem = null;
	public Text m_kSubTextMonetarySystem = null;

	//subtext in graph settings
	public Text m_kSubTextResolution = null;

	//in sound settings
	public Text m_kSubTextAntiAliasing = null;
	public Text m_kSubTextAntiAliasingToogle = null;
	public Text m_kSubTextSFX = null;
	public Text m_kSubTextMusic = null;

	//in mission select
	public Text kBtnLbSubPanelOption1 = null;
	public Text kBtnLbSubPanelOption2 = null;

	//subheaders in start menu
	public Text m_kLbCompanyName = null;
	public Text m_kLbCompanyLogo = null;
	public Text m_kLbStartyear = null;
	public Text m_kLbDifficulty = null;

	//in start menu
	public Text m_kLbStartyearContent = null;

	//elemtents difficulty
	public Text m_kBtnLbHard = null;
	public Text m_kBtnLbEasy = null;

	//Backbuttons in start menu
	public Text[] akBtnLbBack = null;
	/// <summary>
	/// updateButtonTexts writes indices 0 to 2 of this array and 0 to 4 of akBtnLbBack, so the
	/// Inspector must fill at least three and five entries.
	/// </summary>
	public Text[] akBtnLbStart = null;

	//text elements in Load/Save menu
	public Text kBtnLbLoad = null;
	public Text kBtnLbSave = null;

	//Resumebutton
	public Text m_kResumeButtonText = null;

	//alert box
	public Text m_kAlertBtnOK = null;
	public Text m_kAlertBtnOverwrite = null;
	public Text m_kAlertBtnCancel = null;

	//in gamemenu are

	//Header
	public Text kLbGameMenuHeader = null;

	//Buttons
	public Text[] akBtnLbGameMenu = null;

	private Vector2 m_kResolution = Vector2.zero;
	private int m_nSelectedResolution;

	//init
	private bool m_bComboBoxesInitialized;

	/// <summary>
	/// Combo boxes are not filled here; initializeComboxBoxes does that when it is called.
	/// </summary>
	public void Start()
	{
		// Standard-Button Texte setzen
		updateButtonTexts();

		// Label Texte setzen
		updateLabelTexts();

		// initialize Toggles
		initToggleButtons();
		
		// dont destroy mainmenu object (for exit button)
		DontDestroyOnLoad(gameObject);

		//disable combobox
		if (Defines.MOBILE) {
			m_kResolutionComboBox.gameObject.SetActive(false);
		}else{
			m_kResolutionComboBox.gameObject.SetActive(true);
		}
	}

	// read comboboxes for resolution (available resolutions) & language
	public void initializeComboxBoxes()
	{
		// Guarded so a second call adds nothing: without the flag the language list would grow
		// past five and AddItems would run again on each combo box.
		if(!m_bComboBoxesInitialized)
		{
			initResolutionItems();
			initLanguageItems();
			initMonetary();

			m_bComboBoxesInitialized = true;
		}
	}

	private void initResolutionItems()
	{
		if (!Defines.MOBILE)
		{
			// On mobile this block is skipped, which leaves the list empty and the resolution box
			// without items.
			m_akResolutions = Tools.supportedResolutions ();
			
			for (int i = 0; i < m_akResolutions.Count; i++) 
			{
				ComboBoxItem kComboBoxItem = new ComboBoxItem(m_akResolutions[i].width + "x" + m_akResolutions[i].height);
				// The index goes through a method parameter so each callback keeps its own value;
				// a lambda written directly here would capture the shared loop variable i and see
				// its final value.
				addOnResolutionFunction(kComboBoxItem, m_akResolutions[i], i);
				
				m_kResolutionComboBox.AddItems(kComboBoxItem);
			}
			
			//select current resolution
			for (int i = 0; i < m_akResolutions.Count; i++) 
			{
				// The first entry matching both the width and the height of the current screen is
				// selected and the method returns; if none matches, index 0 is the fallback.
				if(m_akResolutions[i].width == Screen.width)
				{
					if(m_akResolutions[i].height == Screen.height)
					{
						m_kResolutionComboBox.SelectedIndex = i;
						return;
					}
				}
			}
			
			m_kResolutionComboBox.SelectedIndex = 0;
		}
	}

	private void initLanguageItems()
	{
		// The index given to each item becomes GameData.Language when it is picked, and the
		// SelectedIndex assignment below selects by that same value, so this order, the list order
		// and the AddItems order must agree.
		ComboBoxItem kComboBoxItemEnglish = new ComboBoxItem(Texts.Menu("English"));
		addOnLanguageFunction(kComboBoxItemEnglish, 0);
		ComboBoxItem kComboBoxItemGerman = new ComboBoxItem(Texts.Menu("German"));
		addOnLanguageFunction(kComboBoxItemGerman, 1);
		ComboBoxItem kComboBoxItemSpanish = new ComboBoxItem(Texts.Menu("Spanish"));
		addOnLanguageFunction(kComboBoxItemSpanish, 2);
		ComboBoxItem kComboBoxItemItalian = new ComboBoxItem(Texts.Menu("Italian"));
		addOnLanguageFunction(kComboBoxItemItalian, 3);
		ComboBoxItem kComboBoxItemFrench = new ComboBoxItem(Texts.Menu("French"));
		addOnLanguageFunction(kComboBoxItemFrench, 4);

		// add items to a separate database
		m_akLanguageItems.Add(kComboBoxItemEnglish);
		m_akLanguageItems.Add(kComboBoxItemGerman);
		m_akLanguageItems.Add(kComboBoxItemSpanish);
		m_akLanguageItems.Add(kComboBoxItemItalian);
		m_akLanguageItems.Add(kComboBoxItemFrench);
		
		m_kLanguageComboBox.AddItems(kComboBoxItemEnglish, kComboBoxItemGerman, kComboBoxItemSpanish, kComboBoxItemItalian,kComboBoxItemFrench);
		m_kLanguageComboBox.SelectedIndex = GameData.Instance.Language;
	}

	private void initMonetary()
	{
		// These two captions are fixed strings, not Texts lookups, so they read the same in every
		// language.
		ComboBoxItem kComboBoxItemDollar = new ComboBoxItem("Dollar -$-");
		addOnMonetaryFunction(kComboBoxItemDollar, 0);
		ComboBoxItem kComboBoxItemEuro = new ComboBoxItem("Euro -€-");
		addOnMonetaryFunction(kComboBoxItemEuro, 1);
		
		// add items
		m_kMonetarySystemComboBox.AddItems(kComboBoxItemDollar, kComboBoxItemEuro);
		// Only a stored "$" selects Dollar; any other value, including an unset one, shows Euro.
		if(GameData.Instance.Monetary == "$")
		{
			m_kMonetarySystemComboBox.SelectedIndex = 0;
		}
		else
		{
			m_kMonetarySystemComboBox.SelectedIndex = 1;
		}
	}

	private void addOnResolutionFunction(ComboBoxItem kComboBoxItem, Resolution kResolution, int nIndex)
	{
		// Runs onResolution with the captured resolution and index when the item is chosen; the
		// language and currency helpers below follow the same pattern.
		kComboBoxItem.OnSelect += new System.Action(() => this.onResolution(kResolution, nIndex));
	}

	private void addOnLanguageFunction(ComboBoxItem kComboBoxItem, int nIndex)
	{
		kComboBoxItem.OnSelect += new System.Action(() => this.onLanguage(nIndex));
	}

	private void addOnMonetaryFunction(ComboBoxItem kComboBoxItem, int nIndex)
	{
		kComboBoxItem.OnSelect += new System.Action(() => this.onMonetary(nIndex));
	}

	private void onResolution(Resolution kResolution, int nIndex)
	{
		m_kResolution = new Vector2(kResolution.width, kResolution.height);
		m_kResolutionComboBox.SelectedIndex = nIndex;
		m_nSelectedResolution = nIndex;
	}

	private void onLanguage(int nIndex)
	{
		// GameData.Language is set first, then updateLanguage rereads every caption through
		// Texts.Menu.
		GameData.Instance.Language = nIndex;
		updateLanguage();

		//let in-game text elements update their languages
		Scene kScene = Tools.findGameObject<GameManager>("GameManager").Scene;
		// When the GameManager has no Scene, only the menu captions are refreshed and the in-game
		// update is skipped.
		if(kScene != null)
		{
			kScene.changeLanguage();
		}
	}

	private void onMonetary(int nIndex)
	{
		// Any index other than 0 stores the euro sign.
		if(nIndex == 0) //DOLLAR
		{
			GameData.Instance.Monetary = "$";
		}
		else //EURO
		{
			GameData.Instance.Monetary ="€";
		}
	}

	//Text updates
	public void updateLanguage()
	{
		m_akLanguageItems[0].Caption = Texts.Menu("English");
		m_akLanguageItems[1].Caption = Texts.Menu("German");
		m_akLanguageItems[2].Caption = Texts.Menu("Spanish");
		m_akLanguageItems[3].Caption = Texts.Menu("Italian");
		m_akLanguageItems[4].Caption = Texts.Menu("French");

		//update STANDARD Separated labels
		updateButtonTexts();

		//update LABEL Separated Labels
		updateLabelTexts();
	}

	public void updateButtonTexts()
	{
		akBtnTexts[0].text = Texts.Menu("Tutorial");
		akBtnTexts[1].text = Texts.Menu("Campaign");
		akBtnTexts[2].text = Texts.Menu("Endless");
		akBtnTexts[3].text = Texts.Menu("Options");
		akBtnTexts[4].text = Texts.Menu("Credits");
		akBtnTexts[5].text = Texts.Menu("Quit");

		// The header follows the active game state: CAMPAIGN_EASY shows "Tutorial", CAMPAIGN_HARD
		// shows "Campaign", and any other state shows "Endless".
		if(Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").ActiveGameState == MainMenuButtonFunctions.GameState.CAMPAIGN_EASY)
		{
			kLbGameMenuHeader.text = Texts.Menu("Tutorial");
		}
		else if(Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").ActiveGameState == MainMenuButtonFunctions.GameState.CAMPAIGN_HARD)
		{
			kLbGameMenuHeader.text = Texts.Menu("Campaign");
		}
		else{
			kLbGameMenuHeader.text = Texts.Menu("Endless");
		}

		akBtnLbGameMenu[0].text = Texts.Menu("New");
		akBtnLbGameMenu[1].text = Texts.Menu("Load");
		akBtnLbGameMenu[2].text = Texts.Menu("Save");
		akBtnLbGameMenu[3].text = Texts.Menu("Main menu");

		kBtnLbSubPanelOption1.text = Texts.Menu("Yes");
		kBtnLbSubPanelOption2.text = Texts.Menu("No");

		//--------------

		m_kSubTextMessageSystem1.text = Texts.Menu("All notifications");
		m_kSubTextMessageSystem2.text = Texts.Menu("Important notifications");
		m_kSubTextHelpSystem.text = Texts.Menu("Use help system");
		
		// Linux blanks this note, matching the blank label in updateLabelTexts and the hidden
		// toggle in initToggleButtons.
		if (Defines.LINUX) {
			m_kSubTextAntiAliasingToogle.text = string.Empty;
		}else{
			m_kSubTextAntiAliasingToogle.text = Texts.Menu("(Setting is applied after restart)");
		}

		akBtnLbStart[0].text = Texts.Menu("Start");
		akBtnLbStart[1].text = Texts.Menu("Start");
		akBtnLbStart[2].text = Texts.Menu("Start");

		akBtnLbBack[0].text = Texts.Menu("Back");
		akBtnLbBack[1].text = Texts.Menu("Back");
		akBtnLbBack[2].text = Texts.Menu("Back");
		akBtnLbBack[3].text = Texts.Menu("Back");
		akBtnLbBack[4].text = Texts.Menu("Back");

		kBtnLbLoad.text = Texts.Menu("Load");
		kBtnLbSave.text = Texts.Menu("Save");

		m_kBtnLbHard.text = Texts.Menu("Hard");
		m_kBtnLbEasy.text = Texts.Menu("Easy");

		// Alert captions come from the Misc and Office text tables instead of Menu.
		m_kAlertBtnOK.text = Texts.Misc("26"); //ok
		m_kAlertBtnCancel.text = Texts.Office("Cancel");
		m_kAlertBtnOverwrite.text = Texts.Misc("210"); //overwrite

		// Only this field is null-checked, so it alone may be left unassigned; any other
		// unassigned field used in this method throws NullReferenceException.
		if(m_kResumeButtonText!=null)
		{
			m_kResumeButtonText.text = Texts.Menu("Resume");
		}
	}

	private void updateLabelTexts()
	{
		m_kLbCompanyName.text = Texts.Menu("Company");
		m_kLbCompanyLogo.text = Texts.Menu("Logo");
		m_kLbStartyear.text = Texts.Menu("Start year");
		m_kLbDifficulty.text = Texts.Menu("Difficulty");

		m_kGameplaySettingsText.text = Texts.Menu("Gameplay settings");
		m_kGraphicSettingsText.text = Texts.Menu("Graphic settings");
		m_kAudioSettingsText.text = Texts.Menu("Audio settings");

		m_kSubTextLanguage.text = Texts.Menu("Text language");
		m_kSubTextMessageSystemHeader.text = Texts.Menu("Information System");
		m_kSubTextHelpSystemHeader.text = Texts.Menu("Help on/off");
		m_kSubTextMonetarySystem.text = Texts.Menu("Currency");
		// Mobile blanks the label to match the resolution box hidden in Start.
		if (Defines.MOBILE) {
			m_kSubTextResolution.text = string.Empty;
		}else{
			m_kSubTextResolution.text = Texts.Menu("Resolution");
		}
		if (Defines.LINUX) {
			m_kSubTextAntiAliasing.text = string.Empty;
		}else{
			m_kSubTextAntiAliasing.text = Texts.Menu ("Antialiasing");
		}
		m_kSubTextSFX.text = Texts.Menu("SFX");
		m_kSubTextMusic.text = Texts.Menu("Music");
	}

	//-- information system
	private void initToggleButtons()
	{
		// AfterEveryMessage stops at every message, so both toggles are on. ImportantOnly leaves only
		// the second toggle on, and None turns both off.
		if(GameData.Instance.InformationMessageStop == InformationMessageStop.AfterEveryMessage)
		{
			// Setting isOn raises the toggle's onValueChanged event, so any listeners wired to
			// these toggles run during this initialization.
			m_kMessageSystemAll.isOn = true;
			m_kMessageSystemImportantOnly.isOn = true;
		}
		else if(GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
		{
			m_kMessageSystemAll.isOn = false;
			m_kMessageSystemImportantOnly.isOn = true;
		}
		else
		{
			m_kMessageSystemAll.isOn = false;
			m_kMessageSystemImportantOnly.isOn = false;
		}

		// --help system
		m_kHelpSystem.isOn = GameData.Instance.HelpSystem;

		// anti aliasing
		m_kAntiAliasingToggle.isOn = GameData.Instance.AntiAliasing;

		// music volume
		m_kMusicSlider.value = GameData.Instance.MusicVolume;

		// hide anti aliasing for linux because it is not available
		if (Defines.LINUX) {
			m_kAntiAliasingToggle.gameObject.SetActive(false);
		}else{
			m_kAntiAliasingToggle.gameObject.SetActive(true);
		}

	}
}
