using UnityEngine;

/// <summary>
/// The six icons of one popup ad as read from the promo XML: a downloaded texture and a link for
/// each. A texture stays null when its download failed, so the popup keeps its built-in artwork.
/// </summary>
public class AdDetails {

    //Icontextures
    public Texture2D LeftIconTexture, RightIconTexture, ThirdIconTexture, LeftIcon1Texture, RightIcon1Texture, ThirdIcon1Texture;
    //Icon links
    public string LeftIconURL, RightIconURL, ThirdIconURL, LeftIcon1URL, RightIcon1URL, ThirdIcon1URL;
}
