/*
 * Runs a persistent ad and promo controller. It survives scene loads, loads IDs in Awake, starts
 * the inherited LoadXmlAllinone coroutine in Start, and can spawn a popup prefab filled from XML
 * data. ShowPopupAd(GameState) checks the state's number against inherited popup info strings,
 * picks the matching AdDetails and hands it to InstantiatePopupAd. That method copies textures and
 * URLs onto an OBMENOPopupAd and then calls SetPositions. The parameterless ShowPopupAd and
 * HidePopupAd toggle the renderers and colliders of whichever popup exists in the scene. ShowAd
 * stops early on a NoAds preference or inside the AdDelayTime interval.
 */
using UnityEngine;
using System;

/// <summary>
/// Popup matching uses each member's integer value: SPLASH 0, MENU 1, LEVEL_SELECTION 2, GAMEPLAY
/// 3, LEVEL_COMPLETE 4, LEVEL_FAIL 5, OPTIONS 6, GAME_OVER 7. Reordering the members changes which
/// XML entries match.
/// </summary>
public enum GameState { 
    SPLASH,
    MENU,
    LEVEL_SELECTION,
    GAMEPLAY,    
    LEVEL_COMPLETE,
    LEVEL_FAIL,
    OPTIONS,
    GAME_OVER
}

/// <summary>
/// Inherits the XML promo data, such as the popup info strings and the AdDetails objects, from
/// OBMENOReadXML.
/// </summary>
public class OBMENOAdsManager : OBMENOReadXML
{
    private static OBMENOAdsManager _instance;    
    public static bool IsAdmobReadyToDisplay;
    /// <summary>
    /// Starts at DateTime's default value, so on a first ShowAd call the elapsed time is far above
    /// AdDelayTime.
    /// </summary>
    private DateTime adShownTime;

    /// <summary>
    /// Lazily finds and caches the scene's OBMENOAdsManager. It returns null if none exists and
    /// searches again on every access while the cache is null.
    /// </summary>
    public static OBMENOAdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<OBMENOAdsManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Keeps this object alive across scene loads, so the cached Instance stays valid after the
        // first scene.
        DontDestroyOnLoad(this);
        GameObjName = name;
        // Because this runs in Awake, GetAdDetails returns before Start launches the XML
        // coroutine.
        AdIDs.GetAllIDs();
        Debug.Log("Admob id : "+AdIDs.Admob_ID+" :: GameObj name :: "+GameObjName);        
    }

    // Use this for initialization
    void Start () {
        BribeviaDebug.Log("Authenticating play game services ");
        StartCoroutine(LoadXmlAllinone());
    }

    public void ShowAd(GameState currentState)
    {
        // Only SPLASH, GAMEPLAY, OPTIONS and GAME_OVER reach the inherited HideGplus; the other
        // four states take the first branch.
        if (currentState == GameState.LEVEL_COMPLETE || currentState == GameState.LEVEL_FAIL || currentState == GameState.MENU || currentState == GameState.LEVEL_SELECTION)
        {
            if (IsInternetAvailable())
            {}
        }
        else
        {
            HideGplus();
        }
        // When the NoAds key does not exist, the default is "false". Only the exact string "true"
        // stops here, so "True" or "1" do not.
        if (PlayerPrefs.GetString("NoAds", "false") == "true")
        {
            return;
        }
        // Example: with AdDelayTime at 90 and adShownTime 60 seconds ago, 60 < 90 returns early.
        // At 95 seconds, execution continues.
        if (DateTime.Now.Subtract(adShownTime).TotalSeconds < AdIDs.AdDelayTime)
        {
            return;
        }
    }


    public void ShowPopupAd(GameState currentState)
    {        
        // Contains is a substring test on the state's number. MENU is "1", so an info string
        // holding "14" also matches MENU.
        if (!CurrentIDPopupInfo.Contains(((int)currentState).ToString()))
            return;
        // Only MENU, LEVEL_COMPLETE and LEVEL_FAIL spawn a popup. Other states that pass the check
        // above return without doing anything.
        switch (currentState)
        {            
            case GameState.MENU:
                // The left and right flags use the same substring test, each against its own info
                // string.
                InstantiatePopupAd(MenuPopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
                break;
            case GameState.LEVEL_COMPLETE:
                InstantiatePopupAd(LevelCompletePopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
                break;
            case GameState.LEVEL_FAIL:
                InstantiatePopupAd(LevelFailPopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
                break;
        }
    }

    public void InstantiatePopupAd(AdDetails adDetails, bool isLeftOn, bool isRightOn)
    {
        // Needs Resources/Prefabs/PopupAd to carry an OBMENOPopupAd component; otherwise obmenoPopUp is
        // null and the lines below throw.
        GameObject popUpAd = Instantiate(Resources.Load("Prefabs/PopupAd")) as GameObject;
        OBMENOPopupAd obmenoPopUp  = popUpAd.GetComponent<OBMENOPopupAd>();
        // A null adDetails leaves every texture and URL at the prefab's values, but the popup
        // still spawns, its icons are still toggled and SetPositions still runs.
        if (adDetails != null && adDetails.LeftIconTexture != null)
            obmenoPopUp.LeftIconTexture = adDetails.LeftIconTexture;
        if (adDetails != null && adDetails.RightIconTexture != null)
            obmenoPopUp.RightIconTexture = adDetails.RightIconTexture;
        if (adDetails != null && adDetails.ThirdIconTexture != null)
            obmenoPopUp.MoreGamesIconTexture = adDetails.ThirdIconTexture;

        if (adDetails != null && adDetails.LeftIcon1Texture != null)
            obmenoPopUp.LeftIcon1Texture = adDetails.LeftIcon1Texture;
        if (adDetails != null && adDetails.RightIcon1Texture != null)
            obmenoPopUp.RightIcon1Texture = adDetails.RightIcon1Texture;
        if (adDetails != null && adDetails.ThirdIcon1Texture != null)
            obmenoPopUp.MoreGamesIcon1Texture = adDetails.ThirdIcon1Texture;

        if (adDetails != null)
            obmenoPopUp.LeftURL = adDetails.LeftIconURL;
        if (adDetails != null)
            obmenoPopUp.RightURL = adDetails.RightIconURL;
        if (adDetails != null)
            obmenoPopUp.thirdURL = adDetails.ThirdIconURL;
        if (adDetails != null)
            obmenoPopUp.Right1URL = adDetails.RightIcon1URL;
        if (adDetails != null)
            obmenoPopUp.Left1URL = adDetails.LeftIcon1URL;
        if (adDetails != null)
            obmenoPopUp.third1URL = adDetails.ThirdIcon1URL;

        // This only hides icons. A true flag leaves the icon in whatever active state the prefab
        // gives it.
        if (isLeftOn == false)
            obmenoPopUp.LeftIcon.SetActive(false);
        else
        { }
        if (isRightOn == false)
            obmenoPopUp.RightIcon.SetActive(false);
        obmenoPopUp.PublisherName = MoreGamesPackageName;        
        // Applies the copied textures immediately. OBMENOPopupAd.Start calls SetPositions once
        // more before the popup's first Update.
        obmenoPopUp.SetPositions();
    }

    public void ShowPopupAd()
    {
        // FindObjectOfType returns a single active popup, so if several were instantiated, only
        // that one is affected.
        OBMENOPopupAd popup = FindObjectOfType<OBMENOPopupAd>();
        if (popup)
        {
            Renderer[] renderers = popup.GetComponentsInChildren<Renderer>();
            foreach (Renderer iconRenderer in renderers)
            {
                iconRenderer.enabled = true;
            }
            BoxCollider[] colliders = popup.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider iconCollider in colliders)
            {
                iconCollider.enabled = true;
            }
        }
    }

    public void HidePopupAd()
    {
        OBMENOPopupAd popup = FindObjectOfType<OBMENOPopupAd>();
        if (popup)
        {
            Renderer[] renderers = popup.GetComponentsInChildren<Renderer>();
            foreach (Renderer iconRenderer in renderers)
            {
                // The popup root's own renderer stays on while the child icons are hidden, but
                // every collider, including the root's, is disabled. ShowPopupAd turns all of them
                // back on.
                if (iconRenderer.gameObject != popup.gameObject)
                    iconRenderer.enabled = false;
            }
            BoxCollider[] colliders = popup.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider iconCollider in colliders)
            {
                iconCollider.enabled = false;
            }
        }        
    }    
}
