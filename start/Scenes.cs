// The host's scene table: in place of Unity's scene files, each scene name gives the objects it
// holds (by name or path "A/B") and the scripts that run on them, in the order they are added;
// the hotspots (the doors that carry UseObject) carry HighlightMe.
// Tests build scenes through it too.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes are held as data: Register gives Player the array lengths and one builder for each scene,
/// and a builder only runs when called, making the scene's objects and adding their scripts in
/// table order. Inactive marks the objects that start hidden, and the entries of ArrayLengths fix
/// how long named inspector arrays are.
/// </summary>
public static class Scenes
{
    /// <summary>What every game scene holds: the HUD, the in-game menu and its status line.</summary>
    static readonly (string, Type[])[] s_akGameScene =
    {
        ("Hud", new Type[] { typeof(Hud) }),
        ("Hud Canvas", new Type[0]),
        ("Menu Canvas/Main Menu Panel/BtnResume", new Type[0]),
        ("Status", new Type[] { typeof(Text) }),
        ("Help", new Type[] { typeof(HelpSystem) }),
        ("Mission Canvas/Advice", new Type[] { typeof(Text) }),
        ("Mission Canvas/Btn_Next", new Type[] { typeof(Button) }),
        ("Mission Canvas/Btn_Next/Text", new Type[] { typeof(Text) }),
        ("Mission Canvas/Btn_Back", new Type[] { typeof(Button) }),
        ("Mission Canvas/Btn_Back/Text", new Type[] { typeof(Text) }),
        ("Mission Canvas/Adviser/Berater_Ingame", new Type[] { typeof(Animation) }),
        ("Mission", new Type[] { typeof(MissionMap) }),
    };

    /// <summary>
    /// The shared objects come first, so their scripts are added before the scene's own. University
    /// gets the 12 shared entries, then six feature labels and its script object: 19 in all.
    /// </summary>
    static (string, Type[])[] gameScene(params (string, Type[])[] akObjects)
    {
        return s_akGameScene.Concat(akObjects).ToArray();
    }

    /// <summary>
    /// Keys are the names load takes. Within a scene the order of entries is the order objects are
    /// made and scripts added: in StartScene Map's entry precedes GameManager's, and
    /// DontDestroyOnLoad is listed before each object's other scripts. An entry with no scripts
    /// gives a lookup by name or path something to find. University's labels m_akLbGameFeatures[0]
    /// to [5] match the six that ArrayLengths sets for UniversityGuiHelper.m_akLbGameFeatures, and
    /// Law gets four doors with HighlightMe, then its Scripts object.
    /// </summary>
    public static readonly Dictionary<string, (string sPath, Type[] akScripts)[]> Table = new Dictionary<string, (string, Type[])[]>
    {
        // StartScene alone leaves out the shared game objects, keeping just the Menu button and
        // the status line.
        ["StartScene"] = new (string, Type[])[]
        {
            ("Sound", new Type[] { typeof(DontDestroyOnLoad), typeof(Sound) }),
            ("GameManager/Map", new Type[] { typeof(Map) }),
            ("GameManager", new Type[] { typeof(DontDestroyOnLoad), typeof(GameManager) }),
            ("MainMenuScripts", new Type[] { typeof(DontDestroyOnLoad), typeof(MainMenuButtonFunctions), typeof(MainMenuHelper), typeof(MissionSettingFunctions) }),
            ("Menu Canvas/Main Menu Panel/BtnResume", new Type[0]),
            ("Status", new Type[] { typeof(Text) }),
        },
        ["Office"] = gameScene(("Scripts/m_kDoor", new Type[] { typeof(HighlightMe) }), ("Scripts", new Type[] { typeof(Office), typeof(OfficeGUIHelper) })),
        ["DeveloperOffice"] = gameScene(
            ("DeveloperOfficeGuiHelper", new Type[] { typeof(DeveloperOfficeGuiHelper) }),
            ("Scripts/m_kDoor", new Type[] { typeof(HighlightMe) }),
            ("Scripts", new Type[] { typeof(DeveloperOffice) })),
        ["AdvertisingAgency"] = gameScene(
            ("Scripts", new Type[] { typeof(AdvertGUIHelper), typeof(Advert) }),
            ("MissionAdvert", new Type[] { typeof(MissionAdvert) })),
        ["Law"] = gameScene(new[] { "m_kNotarDoor1", "m_kNotarDoor2", "m_kLawDoor1", "m_kLawDoor2" }.Select(s => ("Scripts/" + s, new Type[] { typeof(HighlightMe) }))
            .Append(("Scripts", new Type[] { typeof(Law), typeof(LawGUIHelper) })).ToArray()),
        ["Mall"] = gameScene(("Scripts", new Type[] { typeof(Mall), typeof(MallGUIHelper) })),
        ["University"] = gameScene(Enumerable.Range(0, 6).Select(i => ("University/GameFeatures/Feature" + i + "/m_akLbGameFeatures[" + i + "]", new Type[0]))
            .Append(("University", new Type[] { typeof(University), typeof(UniversityGuiHelper) })).ToArray()),
    };

    /// <summary>Objects that a scene holds inactive from its start, before its scripts wake.</summary>
    public static readonly Dictionary<string, string[]> Inactive = new Dictionary<string, string[]>
    {
        ["Mall"] = new[] { "Menu Canvas/Main Menu Panel", "Scripts/m_kPanelFurniture", "Scripts/m_kPanelBoutique", "Scripts/m_kPanelCarDealer",
            "Scripts/m_kPanelElectroStore", "Scripts/m_kPanelGameShop", "Scripts/m_kPanelPizzeria", "Scripts/m_kPopUpPizzeria" },
        ["University"] = new[] { "Menu Canvas/Main Menu Panel", "University/m_kPanelApplicants", "University/m_kPanelMagazine",
            "University/m_kPanelGames", "University/m_kPanelTechnologies" },
        ["Office"] = new[] { "Menu Canvas/Main Menu Panel", "Scripts/m_kResearchPanel", "Scripts/m_kStaffPanel" },
        ["DeveloperOffice"] = new[] { "Menu Canvas/Main Menu Panel", "Scripts/m_kStartProjectPanel", "Scripts/m_kPanelServer", "Scripts/m_kMissionCanvas",
            "Scripts/m_kSubPanelServer[0]", "Scripts/m_kSubPanelServer[1]", "Scripts/m_kSubPanelServer[2]" },
        ["AdvertisingAgency"] = new[] { "Menu Canvas/Main Menu Panel" },
        ["Law"] = new[] { "Menu Canvas/Main Menu Panel", "Scripts/m_kMissionCanvas", "Scripts/m_kNotaryPanel", "Scripts/m_kLawyerPanel",
            "Scripts/m_kNotarySubpanel1", "Scripts/m_kNotarySubpanel2", "Scripts/m_kNotarySubSubpanel1", "Scripts/m_kNotarySubSubpanel2",
            "Scripts/m_kLawyerSubpanel1", "Scripts/m_kLawyerSubpanel2", "Scripts/m_kLawyerSubpanel3" },
    };

    /// <summary>Inspector arrays whose length must match the game's data ("Type.field").</summary>
    public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
    {
        ["Hud.m_akNotes"] = 5,
        ["MainMenuHelper.akBtnTexts"] = 6,
        ["MainMenuHelper.akBtnLbStart"] = 3,
        ["MainMenuHelper.akBtnLbBack"] = 5,
        ["MainMenuHelper.akBtnLbGameMenu"] = 4,
        ["MissionSettingFunctions.akMissionHeader"] = 2,
        ["MissionSettingFunctions.akMissionTitle"] = 2,
        ["MissionSettingFunctions.akMissionDesc"] = 2,
        ["MissionMap.m_kArrowsStage1"] = 2,
        ["MissionMap.m_kArrowsStage2"] = 1,
        ["MissionMap.m_kArrowsStage3"] = 2,
        ["MissionMap.m_kArrowsStage4"] = 1,
        ["MissionMap.m_kArrowsStage5"] = 2,
        ["MissionAdvert.m_kArrowsStage1"] = 5,
        ["Law.m_kTglNotary"] = 3,
        ["Mall.m_akItemMarkers"] = 37,
        ["MallGUIHelper.kTglsFurniture"] = 4,
        ["MallGUIHelper.kTglsBoutique"] = 2,
        ["MallGUIHelper.kTglsCarDealer"] = 3,
        ["MallGUIHelper.kTglsElectro"] = 2,
        ["MallGUIHelper.kTglsPizza"] = 2,
        ["MallGUIHelper.kTglsGameShop"] = 2,
        ["MallGUIHelper.kChartPositions"] = 3,
        ["MallGUIHelper.kBtns2DTrophies"] = 3,
        ["MallGUIHelper.kGos3DTrophies"] = 3,
        ["MallGUIHelper.kLbFurnitureCouchTitle"] = 5,
        ["MallGUIHelper.kLbFurnitureCoffeeTableTitle"] = 6,
        ["MallGUIHelper.kLbFurnitureSideboardTitle"] = 3,
        ["MallGUIHelper.kLbFurnitureCupboardTitle"] = 2,
        ["MallGUIHelper.kLbFurnitureCarpetTitle"] = 2,
        ["MallGUIHelper.kLbFurnitureDecorationTitle"] = 4,
        ["MallGUIHelper.kLbElectroTelephoneTitle"] = 5,
        ["MallGUIHelper.kLbElectroTVTitle"] = 3,
        ["MallGUIHelper.kLbElectroStandardLightTitle"] = 2,
        ["MallGUIHelper.kLbElectroCeilingLightTitle"] = 2,
        ["UniversityGuiHelper.akEmployeeNodes"] = 6,
        ["UniversityGuiHelper.kGenreEntries"] = 8,
        ["UniversityGuiHelper.m_akLbGameFeatures"] = 6,
        ["EmployeeNode.QualityStars"] = 5,
        ["EmployeeNode.SpeedStars"] = 5,
        ["OfficeGUIHelper.m_akEmployeeTags"] = 9,
        ["OfficeGUIHelper.m_akEmployeeTexts"] = 6,
        ["OfficeGUIHelper.m_akQualityImages"] = 5,
        ["OfficeGUIHelper.m_akSpeedImages"] = 5,
        ["DeveloperOffice.m_kSubPanelServer"] = 3,
        ["Law.m_kTglLawyer"] = 3,
        ["DeveloperOfficeGuiHelper.m_akQualityStars"] = 5,
        ["DeveloperOfficeGuiHelper.m_akSpeedStars"] = 5,
        ["DeveloperOfficeGuiHelper.m_akProgressBars"] = 3,
        ["DeveloperOfficeGuiHelper.m_akProgressTexts"] = 3,
    };

    /// <summary>
    /// Called once, before any scene loads; Main calls it first.
    /// </summary>
    public static void Register()
    {
        // Keys are "Type.field", such as "Mall.m_akItemMarkers" with 37; setting by key overwrites
        // any length Player already held for that key.
        foreach (KeyValuePair<string, int> kLength in ArrayLengths)
            Player.ArrayLengths[kLength.Key] = kLength.Value;
        // Each pass of the foreach has its own kScene, so every builder keeps its own scene's name
        // and entries, not the last one's.
        foreach (KeyValuePair<string, (string, Type[])[]> kScene in Table)
            Player.RegisterScene(kScene.Key, () => build(kScene.Key, kScene.Value));
    }

    /// <summary>The scene's objects, all placeholders, then their scripts in the table's order.</summary>
    static void build(string sScene, (string sPath, Type[] akScripts)[] akObjects)
    {
        // Filled before any object is made, so scripts that wake while the scene is built already
        // see their panels hidden.
        string[] asInactive;
        // Cleared on every build so one scene's hidden objects never carry over; a scene without
        // an Inactive entry, such as StartScene or Mall's missing pizzeria pop-up entry elsewhere,
        // starts with all objects active.
        Player.InactivePaths.Clear();
        if (Inactive.TryGetValue(sScene, out asInactive))
            Player.InactivePaths.UnionWith(asInactive);
        // Objects come in table order, each getting all its scripts before the next object is
        // made.
        foreach ((string sPath, Type[] akScripts) in akObjects)
        {
            // A script type listed twice on one path is added only once, and only the exact type
            // counts, so a subclass already present does not stop the listed type being added.
            GameObject kObject = Player.MakePlaceholder(sPath);
            // A script that an earlier one already asked the object for is there already.
            foreach (Type kScript in akScripts)
                if (!kObject.GetComponents<Component>().Any(c => c.GetType() == kScript))
                    kObject.AddComponent(kScript);
        }
    }
}
