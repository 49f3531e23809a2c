/*
 * Seeds first-run unlock data for cosmetic items in PlayerPrefs and offers UI-callable methods
 * that spawn ad prefabs for single items. Awake writes a fixed table once, guarded by the
 * addisplaysetting flag. Item 1 of shirt, tatoo, mask and hairstyle spawns its own prefab. Items 2
 * to 6 of every category spawn the shared reward2videos prefab and tag its rewarded2videoads
 * component with a product name such as "mask4", leaving the reward handling to that component.
 */
using UnityEngine;

public class AdsDisplay : MonoBehaviour {

    /// <summary>
    /// Each of adforshirt, adfortatoo, adformask and adforhairstyle is spawned by exactly one
    /// item-1 method. reward2videos must carry a rewarded2videoads component, or every item-2-to-6
    /// method throws when it sets productname on the GetComponent result.
    /// </summary>
    public GameObject adforshirt, adfortatoo, adformask, adforhairstyle, reward2videos;

    void Awake()
    {
        // GetInt returns 0 for a key that does not exist yet, so this block runs on the first
        // launch. It sets addisplaysetting to 1 inside the block, and nothing in this class sets
        // it back, so later launches keep whatever values the counts have reached.
        if (PlayerPrefs.GetInt("addisplaysetting") == 0)
        {
           // Only pants1 and shoes1 get a plain flag of 1. These are also the two categories in
           // which no method spawns an item-1 ad.
           PlayerPrefs.SetInt("pants1", 1);
            PlayerPrefs.SetInt("shoes1", 1);
            PlayerPrefs.SetInt("addisplaysetting", 1);
            // Every category follows one count pattern: item 1 gets 0, items 2 and 3 get 1, and
            // items 4 to 6 get 2. For example, shirt5count is 2 and mask2count is 1.
            PlayerPrefs.SetInt("shirt1count", 0);
            PlayerPrefs.SetInt("shirt2count", 1);
            PlayerPrefs.SetInt("shirt3count", 1);
            PlayerPrefs.SetInt("shirt4count", 2);
            PlayerPrefs.SetInt("shirt5count", 2);
            PlayerPrefs.SetInt("shirt6count", 2);
            PlayerPrefs.SetInt("pants1count", 0);
            PlayerPrefs.SetInt("pants2count", 1);
            PlayerPrefs.SetInt("pants3count", 1);
            PlayerPrefs.SetInt("pants4count", 2);
            PlayerPrefs.SetInt("pants5count", 2);
            PlayerPrefs.SetInt("pants6count", 2);
            PlayerPrefs.SetInt("shoes1count", 0);
            PlayerPrefs.SetInt("shoes2count", 1);
            PlayerPrefs.SetInt("shoes3count", 1);
            PlayerPrefs.SetInt("shoes4count", 2);
            PlayerPrefs.SetInt("shoes5count", 2);
            PlayerPrefs.SetInt("shoes6count", 2);
            PlayerPrefs.SetInt("tatoo1count", 0);
            PlayerPrefs.SetInt("tatoo2count", 1);
            PlayerPrefs.SetInt("tatoo3count", 1);
            PlayerPrefs.SetInt("tatoo4count", 2);
            PlayerPrefs.SetInt("tatoo5count", 2);
            PlayerPrefs.SetInt("tatoo6count", 2);
            PlayerPrefs.SetInt("mask1count", 0);
            PlayerPrefs.SetInt("mask2count", 1);
            PlayerPrefs.SetInt("mask3count", 1);
            PlayerPrefs.SetInt("mask4count", 2);
            PlayerPrefs.SetInt("mask5count", 2);
            PlayerPrefs.SetInt("mask6count", 2);
            PlayerPrefs.SetInt("hairstyle1count", 0);
            PlayerPrefs.SetInt("hairstyle2count", 1);
            PlayerPrefs.SetInt("hairstyle3count", 1);
            PlayerPrefs.SetInt("hairstyle4count", 2);
            PlayerPrefs.SetInt("hairstyle5count", 2);
            PlayerPrefs.SetInt("hairstyle6count", 2);
        }
    }

    //shirt
    public void shirt1()
    {
        // Spawns the dedicated shirt-1 prefab as it is. Unlike the item-2-to-6 methods, it sets no
        // product name on the clone.
        Instantiate(adforshirt);
    }
    public void shirt2ad()
    {
        // Instantiate returns the new clone, so productname is written on that instance only and
        // the reward2videos prefab itself is left unchanged. Every method below repeats this
        // two-step pattern with its own name.
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shirt2";
    }
    public void shirt3ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shirt3";
    }
    public void shirt4ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shirt4";        
    }
    public void shirt5ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shirt5";        
    }
    public void shirt6ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shirt6";        
    }

    //pants
    public void pant2ad()
    {
        // UI events must reference this method as pant2ad, even though the tag it writes is
        // "pants2" and the pants methods after it use "pants" in their names.
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "pants2";        
    }
    public void pants3ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "pants3";        
    }

    public void pants4ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "pants4";        
    }
    public void pants5ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "pants5";        
    }
    public void pants6ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "pants6";        
    }
    
    //shoes   
    public void shoes2ad()
    {
        // Like pants, shoes start at item 2 here, because shoes1 receives a flag of 1 in Awake
        // instead of an ad.
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shoes2";        
    }
    public void shoes3ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shoes3";        
    }
    public void shoes4ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shoes4";        
    }
    public void shoes5ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shoes5";        
    }
    public void shoes6ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "shoes6";        
    }

    //tatoo
    public void tatoo1()
    {
        // The spelling tatoo is shared by these method names, their product tags and the
        // tatooNcount keys written in Awake.
        Instantiate(adfortatoo);
    }
    public void tatoo2ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "tatoo2";        
    }
    public void tatoo3ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "tatoo3";        
    }
    public void tatoo4ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "tatoo4";        
    }
    public void tatoo5ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "tatoo5";        
    }
    public void tatoo6ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "tatoo6";        
    }

    //mask
    public void mask1()
    {
        // Spawns the dedicated mask-1 prefab, with no product tag.
        Instantiate(adformask);
    }
    public void mask2ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "mask2";       
    }
    public void mask3ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "mask3";    
    }
    public void mask4ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "mask4";     
    }
    public void mask5ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "mask5";     
    }
    public void mask6ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "mask6";      
    }

    //hairstyle
    public void hairstyle1()
    {
        // Spawns the dedicated hairstyle-1 prefab, with no product tag.
        Instantiate(adforhairstyle);
    }
    public void hairstyle2ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "hairstyle2";      
    }
    public void hairstyle3ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "hairstyle3";     
    }
    public void hairstyle4ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "hairstyle4";      
    }
    public void hairstyle5ad()
    {
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "hairstyle5";     
    }
    public void hairstyle6ad()
    {
        // Product tags follow the category-plus-number form also used by the count keys in Awake.
        // For example, "hairstyle6" here pairs with hairstyle6count, which Awake sets to 2.
        GameObject rewardAd = Instantiate(reward2videos);
        rewardAd.GetComponent<rewarded2videoads>().productname = "hairstyle6";      
    }
}
