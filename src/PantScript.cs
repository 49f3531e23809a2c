using UnityEngine;

public class PantScript : WardrobeItem {

	public int pantno;
	public static int pantselect;

	protected override int itemno { get { return pantno; } }
	protected override int[] prices { get { return GameManage.gm.jeansprice; } }
	protected override string selectedkey { get { return "PantSelected"; } }

	public void OnSelectPant(){
		// Sets the shared index that shirtshow reads every frame.
		pantselect = pantno;
		displayprice();
	}
}
