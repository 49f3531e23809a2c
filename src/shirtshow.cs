/*
 * Keeps the character preview in step with the static selections held by the shirt, pant, shoes,
 * tattoo, mask and hairstyle scripts. Each selection method hides every object in its arrays, then
 * shows only the entry at the selected index. For tattoos and masks it also swaps the body or head
 * texture. Start applies all selections once and Update reapplies them every frame, so a change to
 * any static shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class shirtshow : MonoBehaviour {

	public GameObject[] tops,TopsDisplay,pants,pantsDisplay,shoes,shoesDisplay,hairstyle,hairstyleDisplay,tatoosDisplay,MaskDisplay,shirtbuyselect,pantbuyselect,shoesbuyselect,tatoobuyselect,maskbuyselect,hairstylebuyselect;
	public Texture[] tatoos,Mask;
	public Material body,head;
	public UISprite[] shirtselect;
	
	// Use this for initialization
	void Start () {
		shirtselection();
		pantselection();
		shoesselection();
		Tatooselection();
		Maskselection();
		hairselection();
	}
	
	/// <summary>
	/// Because this runs every frame, each static index must stay within every array it indexes, or
	/// the lookup throws.
	/// </summary>
	void Update()
	{
		shirtselection();
		pantselection();
		shoesselection();
		Tatooselection();
		Maskselection();
		hairselection();
	
	}

	void shirtselection ()
	{
		foreach(GameObject shirt in tops)
		{
			shirt.SetActive(false);
		}
		foreach(GameObject topsdisplay in TopsDisplay)
		{
			topsdisplay.SetActive(false);
		}
		// One index serves tops, TopsDisplay and shirtbuyselect, so the three arrays must list
		// items in the same order; index 2 shows the third entry of each.
		TopsDisplay[shirtScript.shirtselect].SetActive(true);
		tops[shirtScript.shirtselect].SetActive(true);

		foreach(GameObject sbuy in shirtbuyselect)
		{
			sbuy.SetActive(false);
		}
		shirtbuyselect[shirtScript.shirtselect].SetActive(true);


		
	}
	void pantselection ()
	{
		foreach(GameObject pant in pants)
		{
			pant.SetActive(false);
		}
		foreach(GameObject pantdisplay in pantsDisplay)
		{
			pantdisplay.SetActive(false);
		}
		// Hiding everything first means only the selected pant and its display stay active, even
		// after the selection changes between frames.
		pantsDisplay[PantScript.pantselect].SetActive(true);
		pants[PantScript.pantselect].SetActive(true);
		foreach(GameObject pbuy in pantbuyselect)
		{
			pbuy.SetActive(false);
		}
		pantbuyselect[PantScript.pantselect].SetActive(true);
	}
		void shoesselection()
	{
		foreach(GameObject shoess in shoes)
		{
			shoess.SetActive(false);
		}
		foreach(GameObject shoessdisplay in shoesDisplay)
		{
			shoessdisplay.SetActive(false);
		}
		shoesDisplay[ShoesScript.shoesselect].SetActive(true);
		shoes[ShoesScript.shoesselect].SetActive(true);
	
				foreach(GameObject shoebuys in shoesbuyselect)
		{
			shoebuys.SetActive(false);
		}
		shoesbuyselect[ShoesScript.shoesselect].SetActive(true);
	}

	void Tatooselection()
	{
		foreach(GameObject tatoo in tatoosDisplay)
		{

			tatoo.SetActive(false);
		}
		tatoosDisplay[TatooScript.Tatooselect ].SetActive(true);
		
		foreach(GameObject tatoobuy in tatoobuyselect)
		{
			tatoobuy.SetActive(false);
		}
		tatoobuyselect[TatooScript.Tatooselect].SetActive(true);


		// Tattoos change the shared body material's texture instead of activating a model, so
		// tatoos must follow the same order as tatoosDisplay.
		body.mainTexture = tatoos[TatooScript.Tatooselect];
	
	}

	void Maskselection()
	{
		foreach(GameObject Maskdisplay in MaskDisplay)
		{
			Maskdisplay.SetActive(false);
		}
		MaskDisplay[MaskScript.Maskselect].SetActive(true);
		
		foreach(GameObject maskbuy in maskbuyselect)
		{
			maskbuy.SetActive(false);
		}
		maskbuyselect[MaskScript.Maskselect ].SetActive(true);
		
		head.mainTexture = Mask[MaskScript.Maskselect ];
	
	}

	void hairselection()
	{
		foreach(GameObject hairdisplay in hairstyleDisplay)
		{

			hairdisplay.SetActive(false);
		}
				foreach(GameObject hair in hairstyle)
		{

			hair.SetActive(false);
		}
hairstyle[hairstyleScript.hairstyleselect].SetActive(true);
			hairstyleDisplay[hairstyleScript.hairstyleselect ].SetActive(true);

				foreach(GameObject hairbuy in hairstylebuyselect)
		{

			hairbuy.SetActive(false);
		}
		hairstylebuyselect[hairstyleScript.hairstyleselect ].SetActive(true);
		
	}
}
