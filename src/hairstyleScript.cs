/*
 * Hairstyle shop entry: gives WardrobeItem its item number, the hairstyle price table and the
 * HairstyleSelected pref key.
 */
using UnityEngine;

public class hairstyleScript : WardrobeItem {

	public int hairstyleno;
	public static int hairstyleselect;

	protected override int itemno { get { return hairstyleno; } }
	/// <summary>
	/// itemno indexes this array.
	/// </summary>
	protected override int[] prices { get { return GameManage.gm.hairstyleprice; } }
	protected override string selectedkey { get { return "HairstyleSelected"; } }

	public void OnSelectHairstyle(){
		// Sets the shared index that shirtshow reads every frame.
		hairstyleselect = hairstyleno;
		displayprice();
	}
}
