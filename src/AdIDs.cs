/*
 * Keeps the game's ad, promo, store and layout settings as static fields with built-in defaults
 * that any script can read directly. Constant key strings are declared next to the fields, but
 * nothing in this class reads them. GetAllIDs hands all loading to OBMENOReadXML.GetAdDetails,
 * which decides whether any default is replaced.
 */
using UnityEngine;

public class AdIDs : MonoBehaviour {

    //default XML url
    public static string XML_Url = "https://promo.example/CrossPromoNew/sumowrestling.xml";
    public static string Backup_XML_Url = "https://promo.example/CrossPromoNew/sumowrestling.xml";
    /// <summary>
    /// Admob_ID and AppodealKey have no default and stay null until assigned;
    /// OBMENOAdsManager.Awake logs Admob_ID right after calling GetAllIDs.
    /// </summary>
    public static string Admob_ID;
    public static string AppodealKey;
    public static string Resources_XML_FileName = "alnevex";
    public static int Xml_ID=2;
    public static bool IsPortraitGame = true;
    public static string NextLevel = "Menu";
    public static float NextLevelLoadTime=0.5f;
    /// <summary>
    /// AdDelayTime is the minimum number of seconds between interstitials. OBMENOAdsManager.ShowAd
    /// returns early while less than this has passed since the last ad.
    /// </summary>
    public static float AdDelayTime = 90f;

    public static string ClientID = "YOUR_PLAY_GAMES_CLIENT_ID";
    public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// These start empty, and OBMENOMoreGames passes GameUrl, GameName and Description to the
    /// Android plugin as they are, so empty values reach the share, rate and promo calls unchanged.
    /// </summary>
    public static string GameUrl = string.Empty;
    public static string GameName = string.Empty;
    public static string GameCaption = string.Empty;
    public static string IconURL = string.Empty;
    public static string Description = string.Empty;
    /// <summary>
    /// OBMENOMoreGames sends this value with every showWebView call, both for the more-games page
    /// and for the exit page.
    /// </summary>
    public static string GamePackageName = "com.timuzsolutions.archery3d";

    public static string GoogleIABKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    //xml link
    public const string ADMOB = "AdmobID";
    public const string APPODEAL = "AppodealKey";
    public const string XML_LINK = "XmlUrl";
    public const string BACKUP_XML_LINK = "BackUpXmlUrl";
    public const string RESOURCES_XML = "LocalXmlFileName";
    public const string XML_ID_PREF = "XmlID";
    public const string IS_PORTRAIT = "IsPortraitGame";
    public const string NEXT_LEVEL = "NextLevel";
    public const string NEXT_LEVEL_LOADTIME = "LevelLoadTime";
    public const string AD_DELAY_TIME = "AdDelayTime";

    public const string PLAYGAMESERVICES_ID = "ClientID";
    public const string LEADERBOARD_ID = "LeaderBoardID";

    public const string GAME_URL = "MarketLink";
    public const string GAME_NAME = "GameName";
    public const string GAME_CAPTION = "GameCaption";
    public const string GAME_ICON_URL = "GameIconURL";
    public const string GAME_DESCRIPTION = "GameDescription";
    public const string GAME_PACKAGE_NAME = "GamePackageName";
    public const string INAPPBILLING_KEY = "GoogleIABKey";

    /// <summary>
    /// Static and holds no state of its own. OBMENOAdsManager.Awake calls it, so it finishes before
    /// that manager's Start begins loading the XML.
    /// </summary>
    public static void GetAllIDs() {
        OBMENOReadXML.GetAdDetails();
    }
}
