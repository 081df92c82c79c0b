/*
 * Holds game-wide settings: resource paths for data, localization, textures and prefabs, column
 * counts and column positions for tabular data files, platform flags and balancing values. The
 * nested structs hold only constants and serve as name groups. The static fields can be reassigned
 * at run time, unlike the consts. initialize overwrites the pixel-per-unit fields and AspectFactor
 * from AspectRatioEnforcer's screen size, so any read made before it is called sees the startup
 * defaults.
 */
using UnityEngine;

public static class Defines
{
    public const string ModPath = "/Game Tycoon 2";
    /// <summary>
    /// Consts are copied into the code that uses them when it is compiled, so changing one here
    /// only takes effect once that code is rebuilt.
    /// </summary>
    public const string Version = "1.0";

    // Debug
    public static bool DEBUG = false;

    // Platform
    public static bool MOBILE = false;
    /// <summary>
    /// Platform flags all start false and nothing in this class sets them, so they only change if
    /// assigned from outside.
    /// </summary>
    public static bool MOBILE_SPLITTED = false;
    public static bool LINUX = false;
    public static bool MAC = false;
    public static bool MAC_GAME_STORE = false;

    // Camera
    public static float UnityPlaneSize = 10.0f;
    public static float PlaneSizeX = 14.6f;

    // Display settings
    public static float HDPixelPerUnityUnitY = 72f;
    /// <summary>
    /// These 72 defaults hold only until initialize runs. For a 1920x1080 screen it sets X to 1920
    /// / (1.778 * 10), about 108.0, and Y to 1080 / 20 = 54.
    /// </summary>
    public static float PixelPerUnityUnitX = 72f;
    public static float PixelPerUnityUnitY = 72f;
    /// <summary>
    /// Read only by initialize, as the width-to-height ratio, about 16:9, multiplied by
    /// UnityPlaneSize to get the horizontal divisor.
    /// </summary>
    public static float WantedAspectRatio = 1.778f;
    /// <summary>
    /// Serves as the vertical divisor in initialize, so raising it lowers PixelPerUnityUnitY for
    /// the same screen height.
    /// </summary>
    public const float BackgroundPosition = 20f;
    public const string Font = "Arial";
    
    // Meesages
    public static float MessageboxWidth = 400f;
    public static float MessageboxPaddingY = 20f;

    // Development
    public struct Development
    {
        public const float MinimumPercent = 0.3f;
    }

    // Map
    public static int TileWidth = 8;
    public static int TileHeight = 16;

    // Investment
    public static float InvestmentRiskyRent = 28f;
    /// <summary>
    /// The risky pair are floats and the riskless pair ints, so integer arithmetic on the riskless
    /// values truncates: 16 / 20 gives 0, while 28f / 45f gives about 0.62.
    /// </summary>
    public static float InvestmentRiskyRisk = 45f;
    public static int InvestmentRisklessRent = 16;
    public static int InvestmentRisklessRisk = 20;

    // Platforms
    public struct Platform
    {

        // Structure of data files
        public const int DataColumns = 9;
        /// <summary>
        /// Rows have DataColumns entries. The named positions below run from Year = 1 to TextID =
        /// 8, the highest one below 9, and no name is given to position 0. Adding a column needs a
        /// new position and a larger count.
        /// </summary>
        public const int LocalizationColumns = 11;

        // Where to find entries
        public const int Year = 1;
        public const int Month = 2;
        public const int Popularity = 3;
        public const int Costs = 4;
        public const int Pricing = 5;
        public const int ProductionTime = 6;
        public const int DismissYear = 7;
        public const int TextID = 8;

        public const int MaxSystems = 7;
        /// <summary>
        /// Each image path ends in a slash so a file name can be appended directly, and the three
        /// stage folders sit under the shared Textures/Systems/ prefix.
        /// </summary>
        public const string ImagePath = "Textures/Systems/";
        public const string AnnounceImagePath = "Textures/Systems/Announcement/";
        public const string ReleaseImagePath = "Textures/Systems/Release/";
        public const string DismissImagePath = "Textures/Systems/Dismissed/";

        /// <summary>
        /// Each platform struct pairs a data path with a localization path. The folder comes from
        /// the string, not from the struct name, so HandHeld reads from Handheld.
        /// </summary>
        public struct Arcade
        {
            public const string DataPath = "Data/Platforms/Arcade";
            public const string LocalizationPath = "Localization/Platforms/Arcade";
        }

        public struct Browser
        {
            public const string DataPath = "Data/Platforms/Browser";
            public const string LocalizationPath = "Localization/Platforms/Browser";
        }

        public struct Console
        {
            public const string DataPath = "Data/Platforms/Console";
            public const string LocalizationPath = "Localization/Platforms/Console";
        }

        public struct HandHeld
        {
            public const string DataPath = "Data/Platforms/Handheld";
            public const string LocalizationPath = "Localization/Platforms/Handheld";
        }

        public struct Pc
        {
            public const string DataPath = "Data/Platforms/Pc";
            public const string LocalizationPath = "Localization/Platforms/Pc";
        }

        public struct Smartphone
        {
            public const string DataPath = "Data/Platforms/Smartphone";
            public const string LocalizationPath = "Localization/Platforms/Smartphone";
        }
    }

    // Level of difficulty
    public struct LevelOfDifficulty
    {
        public const float TechnologyBasePrice = 1000.0f;
        public const float TechnologyResearchFactor = 2.0f;
    }

    // Technologies
    public struct Technologies
    {

        // Structure of data files
        public const int FeatureProductionDays = 3;
        /// <summary>
        /// Technology rows have 12 entries with named positions 1 to 11, one more than platform
        /// rows. FeatureProductionDays sits above these but is not a column position.
        /// </summary>
        public const int DataColumns = 12;
        public const int LocalizationColumns = 11;

        // Where to find entries
        public const int Year = 1;
        public const int ProductionDays = 2;
        public const int Costs = 3;
        public const int CostsReduce = 4;
        public const int MinimumCosts = 5;
        public const int Popularity = 6;
        public const int ProgrammingShare = 7;
        public const int GraphicShare = 8;
        public const int SoundShare = 9;
        public const int Require = 10;
        /// <summary>
        /// Features is the last position (11) and must stay below DataColumns.
        /// </summary>
        public const int Features = 11;

        /// <summary>
        /// All technology categories share this one localization path, while each category struct
        /// below gives only its own DataPath.
        /// </summary>
        public const string LocalizationPath = "Localization/NewTechnologies/Technologies";

        public struct Controls
        {
            public const string DataPath = "Data/NewTechnologies/Controls";
        }

        public struct Graphic
        {
            /// <summary>
            /// The struct is named Graphic but its folder is Graphics.
            /// </summary>
            public const string DataPath = "Data/NewTechnologies/Graphics";
        }

        public struct Browser
        {
            public const string DataPath = "Data/NewTechnologies/Browser";
        }

        public struct Misc
        {
            public const string DataPath = "Data/NewTechnologies/Misc";
        }

        public struct Sound
        {
            public const string DataPath = "Data/NewTechnologies/Sound";
        }

        public struct Multiplayer
        {
            public const string DataPath = "Data/NewTechnologies/Multiplayer";
        }

    }

    // License
    public struct License
    {

        // Structure of data files
        public const int DataColumns = 7;
        /// <summary>
        /// License files declare their column counts here but have no named positions.
        /// </summary>
        public const int LocalizationColumns = 11;

        public const string DataPath = "Data/Games/Licenses";
        public const string LocalizationPath = "Localization/Games/Licenses";
    }

    // Employees
    public struct Employees
    {
        public const string StarPath = "Textures/Employees/star_gold";
        public const string EmptyStarPath = "Textures/Employees/star_grey";
        public const int MaxQuality = 5;
        public const int MaxSpeed = 5;
        /// <summary>
        /// The star caps rise with rank: 1, 2, 3, 5, 7, 8. Expert and Senior exceed MaxQuality and
        /// MaxSpeed taken singly.
        /// </summary>
        public const int MaxStarsForNewbie = 1;
        public const int MaxStarsForJunior = 2;
        public const int MaxStarsForIntermediate = 3;
        public const int MaxStarsForProfessional = 5;
        public const int MaxStarsForExpert = 7;
        public const int MaxStarsForSenior = 8;
        /// <summary>
        /// Per-point costs differ for the two skills: quality 560, speed 480.
        /// </summary>
        public const int CostForQuality = 560;
        public const int CostForSpeed = 480;
    }

    // Genres
    public struct Genres
    {
        public const string DescriptionLocalizationPath = "Localization/Genres/GenresDescriptions";
        public const string LocalizationPath = "Localization/Genres/Genres";
        public const string DataPath = "Data/Genres/Genres";
        public const string SkillDataPath = "Data/Genres/GenreSkills";
        /// <summary>
        /// Genre files are narrower than platform, technology and license files: localization has 6
        /// columns instead of 11, and each of the four genre files has its own count.
        /// </summary>
        public const int DescriptionLocalizationColumns = 6;
        public const int LocalizationColumns = 6;
        public const int DataColumns = 3;
        public const int SkillDataColumns = 5;
    }

    // Game Settings
    public struct GameSettings
    {
        /// <summary>
        /// LogoPath ends in an underscore so a logo number can be appended. LogosCount gives how
        /// many such numbered logos exist.
        /// </summary>
        public const int LogosCount = 18;
        /// <summary>
        /// Easy starts with 275000 and 4 skill points, Hard with 125000 and 2.
        /// </summary>
        public const float EasyStartMoney = 275000f;
        public const float HardStartMoney = 125000f;
        public const int EasyAvailableGameSkillPoints = 4;
        public const int HardAvailableGameSkillPoints = 2;
        public const string LogoPath = "Textures/Menu/GameSettings/logo_";
    }

    // Rooms
    public struct Advert
    {
        /// <summary>
        /// The struct is named Advert but its path points at AdvertisingAgency.
        /// </summary>
        public const string LocalizationPath = "Localization/Scenes/AdvertisingAgency";
    }
    public struct Bank
    {
        public const string LocalizationPath = "Localization/Scenes/Bank";
        /// <summary>
        /// Same texture path as Office.LineImage.
        /// </summary>
        public const string TrendLine = "Textures/_HelperGraphics/pixel_white";
    }
    public struct Exhibition
    {
        public const string LocalizationPath = "Localization/Scenes/Exhibition";
        public const float BaseVisitors = 80000f;
    }
    public struct DeveloperOffice
    {
        /// <summary>
        /// The folder name contains a space, so the path must be used exactly as written.
        /// </summary>
        public const string LocalizationPath = "Localization/Scenes/Developer Office";
        public const string DarkScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_dark";
        public const string LightScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_light";
        public const string ArchivedScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_archive";
        public const string SelectedScrollListBackgroundLight = "Textures/DeveloperOffice/developer_menu_stripe_selected_light";
        public const string SelectedScrollListBackgroundDark = "Textures/DeveloperOffice/developer_menu_stripe_selected_dark";
        /// <summary>
        /// Light2 and Dark2 both point at highlighted4, and the two highlighted entries below share
        /// one file. Each is a separate constant, so editing one path does not change the other.
        /// </summary>
        public const string SelectedScrollListBackgroundLight2 = "Textures/DeveloperOffice/developer_menu_stripe_highlighted4";
        public const string SelectedScrollListBackgroundDark2 = "Textures/DeveloperOffice/developer_menu_stripe_highlighted4";
        public const string LockedTechBackgroundLight = "Textures/DeveloperOffice/developer_menu_stripe_locked_light";
        public const string LockedTechBackgroundDark = "Textures/DeveloperOffice/developer_menu_stripe_locked_dark";
        public const string ScrollListBackgroundHighlighted = "Textures/DeveloperOffice/developer_menu_stripe_highlighted";
        public const string HighlightedScrollListBackground = "Textures/DeveloperOffice/developer_menu_stripe_highlighted";
        public const string ProjectLineBackground1 = "Textures/_HelperGraphics/bar_arrow_small_2";
        public const string ProjectLineBackground2 = "Textures/_HelperGraphics/tile_small_border";
        /// <summary>
        /// Horizontal start offsets for the project image and the time positioner.
        /// </summary>
        public const int ProjectImageStartPositionX = 8;
        public const int TimePositionerStartPositionX = 253;
    }
    public struct Home
    {
        public const string LocalizationPath = "Localization/Scenes/Home";
    }
    public struct Law
    {
        public const string LocalizationPath = "Localization/Scenes/Law";
    }
    public struct Mall
    {
        public const string LocalizationPath = "Localization/Scenes/Mall";
    }
    public struct Map
    {
        /// <summary>
        /// Unlike the room paths, Map localization sits under Localization/Map, not
        /// Localization/Scenes.
        /// </summary>
        public const string LocalizationPath = "Localization/Map/Map";
    }
    public struct Menu
    {
        public const string LocalizationPath = "Localization/Scenes/Menu";
    }
    public struct Office
    {
        public const string LocalizationPath = "Localization/Scenes/Office";
        public const string LineImage = "Textures/_HelperGraphics/pixel_white";
        public const string PointImage = "Textures/_HelperGraphics/dot_white";
    }
    public struct Production
    {
        public const string LocalizationPath = "Localization/Scenes/Production";
    }
    public struct University
    {
        public const string LocalizationPath = "Localization/Scenes/University";
    }

    // Prefabs
    public struct Prefabs
    {
        public const string GameFeedbackListButton = "Prefabs/GoFeedbackListEntry";
        public const string EmployeeListButton = "Prefabs/EmployeeListButton";
        public const string FeaturesListButton = "Prefabs/FeaturesListToggle";
        public const string IncludeFeaturesListButton = "Prefabs/IncludeFeaturesListText";
        /// <summary>
        /// Some prefab paths contain spaces and are matched exactly as written.
        /// </summary>
        public const string ProjectListButton = "Prefabs/Project List Button";
        public const string FinancialListButton = "Prefabs/FinancialPanelEntry";
        public const string ShareListButton = "Prefabs/SharesScrollViewItem";
        public const string LawEngineListButton = "Prefabs/LawEngineListButton";
        public const string LawLicenseListButton = "Prefabs/LawLicenseListButton";
        public const string GameListButton = "Prefabs/GameListButton";
        public const string GameStatsListButton = "Prefabs/GameStatsEntryOverview";
        public const string GameStatsDetails = "Prefabs/GameStatsEntry";
        public const string MarketingAnalysisEntry = "Prefabs/GoMarketAnalysisEntry";
        public const string SaveDataListButton = "Prefabs/GoSaveEntry";
    }

    // HUD
    public struct Hud
    {
        public const int SpeedImagesCount = 4;
        /// <summary>
        /// The prefix ends in an underscore, and SpeedImagesCount (4) gives how many numbered
        /// images follow it.
        /// </summary>
        public const string SpeedImagePath = "Textures/Hud/hud_button_speed_arrows_";
    }

    // Localization
    public struct Localization
    {
        /// <summary>
        /// Language numbers start at 1, and no language has 0.
        /// </summary>
        public const int English = 1;
        public const int German = 2;
        public const int Spanish = 3;
        public const int Italian = 4;
        public const int France = 5;
    }

    /// <summary>
    /// Stays (0,0) until initialize runs, so scaling by it before then collapses sizes to zero.
    /// </summary>
    public static Vector2 AspectFactor = Vector2.zero;
    /// <summary>
    /// Recomputes the screen-dependent scale from AspectRatioEnforcer.screenWidth and screenHeight.
    /// Call it again after those change, since nothing here updates the fields on its own.
    /// AspectFactor divides width by 1920 for both components, so a 1280-wide screen gives (0.667,
    /// 0.667) whatever its height.
    /// </summary>
    public static void initialize()
    {
        // Camera Projection Value

        // DEFINE VALUE BY AR
        // Not Needed to caluclate it every frame!
        PixelPerUnityUnitX = AspectRatioEnforcer.screenWidth / (WantedAspectRatio * UnityPlaneSize);
        PixelPerUnityUnitY = AspectRatioEnforcer.screenHeight / (BackgroundPosition);
        // Fixed at 54, the value Y takes for a 1080-high screen (1080 / 20), and does not depend
        // on the actual screen.
        HDPixelPerUnityUnitY = 54;

        // 1920*1080 eben

        AspectFactor = new Vector2 (AspectRatioEnforcer.screenWidth / 1920.0f, AspectRatioEnforcer.screenWidth / 1920.0f);
    }

    // Missions
    public struct Mission
    {
        public const string LocalizationPathHeader = "Localization/Missions/MissionHeader";
        public const string LocalizationPathDesc = "Localization/Missions/MissionDescs";
        public const string LocalizationPathTutorial = "Localization/Missions/TutorialAdviser";
        /// <summary>
        /// Mission localization uses 6 columns, the same as the genre files.
        /// </summary>
        public const int LocalizationColumns = 6;
    }
}
