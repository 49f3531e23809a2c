using UnityEngine;

public class MaskScript : WardrobeItem {

	public int maskno;
	public static int Maskselect;

	protected override int itemno { get { return maskno; } }
	protected override int[] prices { get { return GameManage.gm.maskprice; } }
	protected override string selectedkey { get { return "MaskSelected"; } }

	public void OnSelectMask(){
		// Sets the shared index that shirtshow reads every frame.
		Maskselect = maskno;
		displayprice();
	}
}
