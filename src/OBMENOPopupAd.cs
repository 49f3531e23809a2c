/*
 * Drives a popup of tappable promo icons seen through its own camera. SetPositions applies the
 * icon textures, and Update casts a ray from the first touch to open the URL tied to the icon that
 * was hit. OBMENOAdsManager.InstantiatePopupAd fills in textures and URLs before calling
 * SetPositions, and its HidePopupAd disables the colliders this raycast depends on, so hidden
 * icons ignore taps.
 */
using UnityEngine;

public class OBMENOPopupAd : MonoBehaviour {

    public Camera PopupCamera;
    /// <summary>
    /// Raycast hits are matched against these exact objects, so each icon's collider must sit on
    /// the referenced object itself, not on a child.
    /// </summary>
    public GameObject LeftIcon, RightIcon, MoreGames, LeftICon1, RightICon1, MoreGames1;
    [HideInInspector]
    public string LeftURL, RightURL, thirdURL, Left1URL, Right1URL, third1URL;

    [HideInInspector]
    public float offSet = 0.25f;
    [HideInInspector]
    public string PublisherName;
    //Icontextures
    public Texture2D LeftIconTexture, RightIconTexture, MoreGamesIconTexture, LeftIcon1Texture, RightIcon1Texture, MoreGamesIcon1Texture;   

    private Ray ray;
    private RaycastHit hit;
    private Vector3 touchPosition;
    private float height;
    private float width;
    private string moreGamesURL = "market://details?id={0}";
 
	// Use this for initialization
	void Start () {
        SetPositions();
	}

    void Update()
    {
        // A tap needs both a touch and GetMouseButtonDown(0) in the same frame; Unity's default
        // touch-to-mouse simulation raises the latter when the first touch begins. Without that
        // check, a held finger would reopen the URL on every frame.
        if (Input.touchCount > 0)
        {
            touchPosition = Input.GetTouch(0).position;
            // PopupCamera must be assigned, because the ray starts from the first touch's
            // screen-pixel position through that camera.
            ray = PopupCamera.ScreenPointToRay(touchPosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Only one collider is hit per ray, so the order of these checks does not
                    // matter; a hit on any other object does nothing.
                    if (hit.collider.gameObject == LeftIcon)
                    {
                        Application.OpenURL(LeftURL);
                        Debug.Log("URL : " + LeftURL);
                    }
                    else if (hit.collider.gameObject == RightIcon)
                    {
                        Application.OpenURL(RightURL);
                        Debug.Log("URL : " + RightURL);
                    }
                    else if (hit.collider.gameObject == MoreGames)
                    {
                        Debug.Log("URL : "+thirdURL);
                        Application.OpenURL(thirdURL);
                    }
                    else if (hit.collider.gameObject == RightICon1)
                    {
                            Debug.Log("URL : " + Right1URL);
                            Application.OpenURL(Right1URL);
                    }
                    else if (hit.collider.gameObject == MoreGames1)
                    {
                            Debug.Log("URL : " + third1URL);
                            Application.OpenURL(third1URL);
                    }
                    else if (hit.collider.gameObject == LeftICon1)
                    {
                            Debug.Log("URL : " + Left1URL);
                            Application.OpenURL(Left1URL);
                    }
                }
            }
        }
    }

    public void SetPositions()
    {
        // The orthographic view height is twice orthographicSize. For example, a size of 5 on a
        // 16:9 screen gives a height of 10 and a width of about 17.8.
        height = 2.0f * PopupCamera.orthographicSize;
        width = PopupCamera.aspect * height;

        // A null texture leaves that icon's material unchanged. Renderer.material creates a
        // per-renderer copy, so assigning a texture does not alter other objects that share the
        // original material.
        if (LeftIconTexture != null)
        {
            LeftIcon.GetComponent<Renderer>().material.mainTexture = LeftIconTexture;
        }
        if (RightIconTexture != null)
        {
            RightIcon.GetComponent<Renderer>().material.mainTexture = RightIconTexture;
        }
        if (MoreGamesIconTexture != null)
        {
            MoreGames.GetComponent<Renderer>().material.mainTexture = MoreGamesIconTexture;
        }

        if (LeftIcon1Texture != null)
        {
            LeftICon1.GetComponent<Renderer>().material.mainTexture = LeftIcon1Texture;
        }
        if (RightIcon1Texture != null)
        {
            RightICon1.GetComponent<Renderer>().material.mainTexture = RightIcon1Texture;
        }
        if (MoreGamesIcon1Texture != null)
        {
            Debug.Log("MoreGamesIcon1Texture"+MoreGamesIcon1Texture);
            MoreGames1.GetComponent<Renderer>().material.mainTexture = MoreGamesIcon1Texture;
        }
    }
}
