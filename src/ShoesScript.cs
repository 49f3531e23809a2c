using UnityEngine;

public class ShoesScript : WardrobeItem {

	public int shoesno;
	public static int shoesselect;

	protected override int itemno { get { return shoesno; } }
	protected override int[] prices { get { return GameManage.gm.shoesprice; } }
	protected override string selectedkey { get { return "ShoesSelected"; } }

	public void OnSelectShoes(){
		// Sets the shared index that shirtshow reads every frame.
		shoesselect = shoesno;
		displayprice();
	}
}
