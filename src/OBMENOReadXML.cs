/*
 * Looks up the promo settings for one game id in an XML document and applies them to the game.
 * LoadXmlAllinone is a coroutine that tries three sources in turn and writes the ID elements of
 * the matching Entry to PlayerPrefs. GetAdDetails then reads them back into AdIDs, after which the
 * coroutine fills the popup details and promo statics and loads the next scene. PlayerPrefs is the
 * store the two sides share, so GetAdDetails can also be called alone to restore what an earlier
 * load saved. The popups' icon textures are downloaded one after another inside the same
 * coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Reads the promo XML (online, then the backup URL, then the copy in Resources), stores the ad IDs
/// from it in PlayerPrefs and fills the popup ad details and the six promo button statics.
/// </summary>
public class OBMENOReadXML : OBMENOMoreGames {

    // Keys of the AdIDs values; the promo XML holds each as an element of the same name.
    private static readonly string[] IDKeys = {
        AdIDs.ADMOB, AdIDs.APPODEAL, AdIDs.XML_LINK, AdIDs.BACKUP_XML_LINK, AdIDs.RESOURCES_XML,
        AdIDs.XML_ID_PREF, AdIDs.IS_PORTRAIT, AdIDs.NEXT_LEVEL, AdIDs.NEXT_LEVEL_LOADTIME,
        AdIDs.AD_DELAY_TIME, AdIDs.PLAYGAMESERVICES_ID, AdIDs.LEADERBOARD_ID, AdIDs.GAME_URL,
        AdIDs.GAME_NAME, AdIDs.GAME_CAPTION, AdIDs.GAME_ICON_URL, AdIDs.GAME_DESCRIPTION,
        AdIDs.GAME_PACKAGE_NAME, AdIDs.INAPPBILLING_KEY
    };
    // Popup elements, in the order MenuPopup, LevelCompletePopup, LevelFailPopup.
    private static readonly string[] PopupNames = { "MenuPopup", "LevelCompletePopup", "LevelFailPopup" };
    // Icon elements of a popup, in the order of the AdDetails fields.
    private static readonly string[] IconNames = { "Left", "Right", "Third", "Left1", "Right1", "Third1" };

    /// <summary>
    /// These fields stay empty until a load finds an entry; after that, an element missing from the
    /// entry sets them back to empty.
    /// </summary>
    [HideInInspector]
    public string CurrentIDPopupInfo = string.Empty;
    [HideInInspector]
    public string CurrentIDLeftPopupInfo = string.Empty;
    [HideInInspector]
    public string CurrentIDRightPopupInfo = string.Empty;
    /// <summary>
    /// With no initializer, this is null rather than empty until the first successful load.
    /// </summary>
    [HideInInspector]
    public string MoreGamesPackageName;

    /// <summary>
    /// Each successful load replaces all three popups with new AdDetails objects, so a reference
    /// taken earlier keeps the old values.
    /// </summary>
    public AdDetails MenuPopup, LevelCompletePopup, LevelFailPopup;

    // Promo buttons (SpriteButtonLeftPos4 adno 0-5).
    public static string Texture1url, Texture2url, Texture3url, Texture4url, Texture5url, Texture6url;
    /// <summary>
    /// These statics are null until a load finds an entry; after that, a button missing from the
    /// XML gives empty strings.
    /// </summary>
    public static string link1url, link2url, link3url, link4url, link5url, link6url;

    /// <summary>
    /// Copies the values stored in PlayerPrefs into AdIDs; a missing key keeps the current value.
    /// Everything is stored as a string.
    /// </summary>
    public static void GetAdDetails()
    {
        // Each read passes the current value as its default, so a key that was never stored leaves
        // AdIDs unchanged; only these first two defaults turn null into empty.
        AdIDs.Admob_ID = PlayerPrefs.GetString(AdIDs.ADMOB, AdIDs.Admob_ID ?? string.Empty);
        AdIDs.AppodealKey = PlayerPrefs.GetString(AdIDs.APPODEAL, AdIDs.AppodealKey ?? string.Empty);
        AdIDs.XML_Url = PlayerPrefs.GetString(AdIDs.XML_LINK, AdIDs.XML_Url);
        AdIDs.Backup_XML_Url = PlayerPrefs.GetString(AdIDs.BACKUP_XML_LINK, AdIDs.Backup_XML_Url);
        AdIDs.Resources_XML_FileName = PlayerPrefs.GetString(AdIDs.RESOURCES_XML, AdIDs.Resources_XML_FileName);

        int xmlID;
        // The default is the current id written as text, so a missing key parses back to the same
        // id, and a non-numeric stored value is ignored.
        if (int.TryParse(PlayerPrefs.GetString(AdIDs.XML_ID_PREF, AdIDs.Xml_ID.ToString(CultureInfo.InvariantCulture)), NumberStyles.Integer, CultureInfo.InvariantCulture, out xmlID))
            AdIDs.Xml_ID = xmlID;
        bool isPortrait;
        // bool.TryParse accepts True or False in any letter case, but not 1 or 0.
        if (bool.TryParse(PlayerPrefs.GetString(AdIDs.IS_PORTRAIT, AdIDs.IsPortraitGame.ToString(CultureInfo.InvariantCulture)), out isPortrait))
            AdIDs.IsPortraitGame = isPortrait;
        AdIDs.NextLevel = PlayerPrefs.GetString(AdIDs.NEXT_LEVEL, AdIDs.NextLevel);
        float loadTime;
        // Parsing uses the invariant culture, so "2.5" gives 2.5 on any device, while "2,5" fails
        // and keeps the current value.
        if (float.TryParse(PlayerPrefs.GetString(AdIDs.NEXT_LEVEL_LOADTIME, AdIDs.NextLevelLoadTime.ToString(CultureInfo.InvariantCulture)), NumberStyles.Float, CultureInfo.InvariantCulture, out loadTime))
            AdIDs.NextLevelLoadTime = loadTime;
        float adDelay;
        if (float.TryParse(PlayerPrefs.GetString(AdIDs.AD_DELAY_TIME, AdIDs.AdDelayTime.ToString(CultureInfo.InvariantCulture)), NumberStyles.Float, CultureInfo.InvariantCulture, out adDelay))
            AdIDs.AdDelayTime = adDelay;

        AdIDs.ClientID = PlayerPrefs.GetString(AdIDs.PLAYGAMESERVICES_ID, AdIDs.ClientID);
        AdIDs.LeaderBoardID = PlayerPrefs.GetString(AdIDs.LEADERBOARD_ID, AdIDs.LeaderBoardID);

        AdIDs.GameUrl = PlayerPrefs.GetString(AdIDs.GAME_URL, AdIDs.GameUrl);
        AdIDs.GameName = PlayerPrefs.GetString(AdIDs.GAME_NAME, AdIDs.GameName);
        AdIDs.GameCaption = PlayerPrefs.GetString(AdIDs.GAME_CAPTION, AdIDs.GameCaption);
        AdIDs.IconURL = PlayerPrefs.GetString(AdIDs.GAME_ICON_URL, AdIDs.IconURL);
        AdIDs.Description = PlayerPrefs.GetString(AdIDs.GAME_DESCRIPTION, AdIDs.Description);
        AdIDs.GamePackageName = PlayerPrefs.GetString(AdIDs.GAME_PACKAGE_NAME, AdIDs.GamePackageName);

        AdIDs.GoogleIABKey = PlayerPrefs.GetString(AdIDs.INAPPBILLING_KEY, AdIDs.GoogleIABKey);
    }

    public static bool IsInternetAvailable()
    {
        // Only NotReachable counts as offline; any network type is reported as available, whether
        // or not a server answers.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    /// <summary>
    /// Loads the promo XML, applies the entry for AdIDs.Xml_ID, downloads the popup icons and then
    /// loads AdIDs.NextLevel. The scene is loaded even when no XML could be read.
    /// </summary>
    public IEnumerator LoadXmlAllinone()
    {
        // entry stays null until a source yields the Entry for the id, so a source that downloads
        // but has no matching entry still falls through to the next.
        XElement entry = null;

        WWW www = new WWW(AdIDs.XML_Url);
        // Yielding the WWW waits until the download has finished or failed.
        yield return www;
        if (www.error == null)
        {
            entry = FindEntry(www.text);
            if (entry != null)
                BribeviaDebug.Log("Promo XML loaded from " + AdIDs.XML_Url);
        }
        if (entry == null)
        {
            www = new WWW(AdIDs.Backup_XML_Url);
            yield return www;
            if (www.error == null)
            {
                entry = FindEntry(www.text);
                if (entry != null)
                    BribeviaDebug.Log("Promo XML loaded from backup " + AdIDs.Backup_XML_Url);
            }
        }
        if (entry == null)
        {
            // The last source needs no network; Resources.Load returns null when no such TextAsset
            // exists.
            TextAsset localXml = Resources.Load<TextAsset>(AdIDs.Resources_XML_FileName);
            if (localXml != null)
            {
                entry = FindEntry(localXml.text);
                if (entry != null)
                    BribeviaDebug.Log("Promo XML loaded from Resources/" + AdIDs.Resources_XML_FileName);
            }
        }

        if (entry == null)
        {
            BribeviaDebug.Log("Promo XML not found for id " + AdIDs.Xml_ID);
        }
        else
        {
            // Only elements present in the entry overwrite PlayerPrefs; absent ones keep what an
            // earlier load stored. GetAdDetails must run after this loop for the new values to
            // reach AdIDs, including the URLs and Xml_ID used by the next load.
            foreach (string key in IDKeys)
            {
                XElement value = entry.Element(key);
                if (value != null)
                    PlayerPrefs.SetString(key, value.Value.Trim());
            }
            GetAdDetails();

            CurrentIDPopupInfo = ElementText(entry, "PopupInfo");
            CurrentIDLeftPopupInfo = ElementText(entry, "LeftPopupInfo");
            CurrentIDRightPopupInfo = ElementText(entry, "RightPopupInfo");
            MoreGamesPackageName = ElementText(entry, "MoreGamesPackageName");
            ExitPageURL = ElementText(entry, "ExitPageURL");
            MoreGamesURL = ElementText(entry, "MoreGamesURL");

            // Promo buttons, in order.
            XElement promo = entry.Element("PromoButtons");
            // Buttons are taken by position: a seventh Button is ignored, and with fewer than six
            // the remaining statics get empty strings.
            XElement[] buttons = promo == null ? new XElement[0] : promo.Elements("Button").ToArray();
            Texture1url = ButtonAttribute(buttons, 0, "texture");
            link1url = ButtonAttribute(buttons, 0, "link");
            Texture2url = ButtonAttribute(buttons, 1, "texture");
            link2url = ButtonAttribute(buttons, 1, "link");
            Texture3url = ButtonAttribute(buttons, 2, "texture");
            link3url = ButtonAttribute(buttons, 2, "link");
            Texture4url = ButtonAttribute(buttons, 3, "texture");
            link4url = ButtonAttribute(buttons, 3, "link");
            Texture5url = ButtonAttribute(buttons, 4, "texture");
            link5url = ButtonAttribute(buttons, 4, "link");
            Texture6url = ButtonAttribute(buttons, 5, "texture");
            link6url = ButtonAttribute(buttons, 5, "link");

            // Popups: the links are set at once, the icon textures as their downloads finish.
            MenuPopup = new AdDetails();
            LevelCompletePopup = new AdDetails();
            LevelFailPopup = new AdDetails();
            AdDetails[] popups = { MenuPopup, LevelCompletePopup, LevelFailPopup };
            // Up to 18 downloads (three popups by six icons) run one after another, each waiting
            // for the last, and the scene change below waits for all of them. An icon with no
            // texture attribute is skipped, and a failed download leaves that texture unset
            // although its link is already stored.
            for (int p = 0; p < popups.Length; p++)
            {
                XElement popup = entry.Element(PopupNames[p]);
                for (int i = 0; i < IconNames.Length; i++)
                {
                    XElement icon = popup == null ? null : popup.Element(IconNames[i]);
                    SetIconURL(popups[p], i, AttributeText(icon, "link"));
                    string textureURL = AttributeText(icon, "texture");
                    if (textureURL.Length > 0)
                    {
                        www = new WWW(textureURL);
                        yield return www;
                        if (www.error == null)
                            SetIconTexture(popups[p], i, www.texture);
                    }
                }
            }
        }

        // The delay uses NextLevelLoadTime as GetAdDetails may just have updated it, and it runs
        // after the downloads rather than in place of them.
        yield return new WaitForSeconds(AdIDs.NextLevelLoadTime);
        SceneManager.LoadScene(AdIDs.NextLevel);
    }

    /// <summary>
    /// Returns the Entry element whose id is AdIDs.Xml_ID, or null when the text is not valid XML
    /// or holds no such entry.
    /// </summary>
    private static XElement FindEntry(string xmlText)
    {
        // Null or empty text is treated like a missing document.
        if (string.IsNullOrEmpty(xmlText))
            return null;
        XDocument doc;
        try
        {
            // A byte order mark left in the text would stop the parser.
            doc = XDocument.Parse(xmlText.TrimStart('\uFEFF'));
        }
        catch (XmlException e)
        {
            BribeviaDebug.Log("Promo XML could not be read : " + e.Message);
            return null;
        }
        string id = AdIDs.Xml_ID.ToString(CultureInfo.InvariantCulture);
        // Only the root's direct children named Entry are searched, and the id attribute is
        // compared as text, so id="07" does not match Xml_ID 7. When several entries share the id,
        // the first one wins.
        return doc.Root.Elements("Entry").FirstOrDefault(e => (string)e.Attribute("id") == id);
    }

    private static string ElementText(XElement parent, string name)
    {
        XElement element = parent.Element(name);
        // Value joins all the text below the element, and surrounding whitespace is trimmed.
        return element == null ? string.Empty : element.Value.Trim();
    }

    private static string AttributeText(XElement element, string name)
    {
        XAttribute attribute = element == null ? null : element.Attribute(name);
        return attribute == null ? string.Empty : attribute.Value.Trim();
    }

    private static string ButtonAttribute(XElement[] buttons, int index, string name)
    {
        // An index past the last button gives an empty string instead of throwing.
        return index < buttons.Length ? AttributeText(buttons[index], name) : string.Empty;
    }

    private static void SetIconURL(AdDetails adDetails, int index, string url)
    {
        // The index follows IconNames, from 0 for Left up to 5 for Third1; any other index is
        // ignored.
        if (index == 0)
            adDetails.LeftIconURL = url;
        else if (index == 1)
            adDetails.RightIconURL = url;
        else if (index == 2)
            adDetails.ThirdIconURL = url;
        else if (index == 3)
            adDetails.LeftIcon1URL = url;
        else if (index == 4)
            adDetails.RightIcon1URL = url;
        else if (index == 5)
            adDetails.ThirdIcon1URL = url;
    }

    private static void SetIconTexture(AdDetails adDetails, int index, Texture2D texture)
    {
        // Uses the same index order as SetIconURL.
        if (index == 0)
            adDetails.LeftIconTexture = texture;
        else if (index == 1)
            adDetails.RightIconTexture = texture;
        else if (index == 2)
            adDetails.ThirdIconTexture = texture;
        else if (index == 3)
            adDetails.LeftIcon1Texture = texture;
        else if (index == 4)
            adDetails.RightIcon1Texture = texture;
        else if (index == 5)
            adDetails.ThirdIcon1Texture = texture;
    }
}
