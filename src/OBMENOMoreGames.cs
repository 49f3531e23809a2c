/*
 * Connects the game to an Android plugin class through AndroidJavaClass calls for web views,
 * sharing, rating, promo and toast popups. Two private flags track which web view is believed to
 * be open. ShowMoreGames and AndroidCallStatic set showWebView, Update sets showExitView when
 * Escape opens the exit page, and Escape or the plugin's unityhideWebView message clears them.
 * Escape follows a fixed order: close the more-games view, else close the exit view, else open the
 * exit page when online or quit.
 */
using UnityEngine;

public class OBMENOMoreGames : MonoBehaviour {

    AndroidJavaObject activityContext = null;

    /// <summary>
    /// IsShowingWebview does not read these two public flags; it reads the private showWebView and
    /// showExitView instead.
    /// </summary>
    [HideInInspector]
    public bool IsMoreGamesShowing = false;
    [HideInInspector]
    public bool IsExitShowing = false;

    [HideInInspector]
    public string MoreGamesURL;
    [HideInInspector]
    public string ExitPageURL;
	[HideInInspector]
	public string GameObjName;

    private bool showWebView = false;
    private bool showExitView = false;

    private AndroidJavaObject toastExample;

    private static OBMENOMoreGames _instance;
    public static OBMENOMoreGames Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<OBMENOMoreGames>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// True while this script believes a web view is open. The Escape handler and the plugin's
    /// unityhideWebView callback clear these flags.
    /// </summary>
    public bool IsShowingWebview
    {
        get { return showWebView || showExitView; }
    }

	// Use this for initialization
	void Start () {
    }

    public void AndroidCallNonStatic()
    {
        // Reads the plugin class's static mContext and calls setupViewStatic on it. Both Java
        // handles are disposed when their using blocks end.
        using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            using (AndroidJavaObject obj = js.GetStatic<AndroidJavaObject>("mContext"))
            {
                obj.Call("setupViewStatic");
            }
        }
    }

    public void AndroidCallStatic()
    {
        using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // The flag is set before the plugin call, so IsShowingWebview reports true from this
            // point on.
            showWebView = true;            
            js.CallStatic("showWebView", MoreGamesURL, AdIDs.GamePackageName);
        }
    }

	void OnGUI(){
	}

    public void Share()
    {
        using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // The share text joins name and description with a newline, e.g. "Name\nText".
            js.CallStatic("nativeshare", AdIDs.GameUrl, AdIDs.GameName + "\n" + AdIDs.Description);
        }
    }

    public void ShowRatePopup()
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            js.CallStatic("showRatePopup", AdIDs.GameName);
        }
    }

    public void ShowPromoPopup(string Description)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // Sends GameObjName together with the method name "PromoCallBack", giving the plugin a
            // target for its reply.
            js.CallStatic("showPromo", AdIDs.GameName, GameObjName, "PromoCallBack", Description);
        }
    }

    public void ShowToast(string message)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            js.CallStatic("showToastMessage", message);
        }
    }

    /// <summary>
    /// Clears all four flags, so the next Escape takes the open-exit-page-or-quit path instead of
    /// trying to hide a view.
    /// </summary>
    void unityhideWebView(string str)
    {
        print("---unityhidewebview---");
        IsMoreGamesShowing = false;
        IsExitShowing = false;
        showWebView = false;
        showExitView = false;
    }

    void unityhideGplus(string str)
    {
        print("---unity hide gplus---");
        // Invoke resolves methods by name on this component: HideGplus runs after 2 seconds, then
        // ShowGplus half a second later.
        Invoke("HideGplus", 2f);
        Invoke("ShowGplus", 2.5f);
    }

    public void ShowGplus()
    {
    }

    public void HideGplus()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("---pluginTest backSPace pressed");
            using (AndroidJavaClass js = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
            {
                // The more-games view takes priority. If both flags were set, one Escape closes it
                // and a second Escape clears showExitView.
                if (showWebView)
                {
                    js.CallStatic("hideWebView");
                    showWebView = false;
                }
                else if (showExitView)
                {
                    js.CallStatic("hideWebView");
                    showExitView = false;
                }
                else
                {
                    // Without a connection, the exit page is skipped and the app quits on this
                    // press.
                    if (OBMENOReadXML.IsInternetAvailable())
                    {
                        js.CallStatic("showWebView", ExitPageURL, AdIDs.GamePackageName);
                        showExitView = true;
                    }
                    else
                        Application.Quit();
                }
            }            
        }
    }
    void Delay()
    {
        IsExitShowing = false;
    }

    public void ShowMoreGames()
    {
        // AndroidCallStatic sets the same flag again, so showWebView ends up true through either
        // entry point.
        showWebView = true;        
        AndroidCallStatic();
    }
}
