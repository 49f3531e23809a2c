using UnityEngine;

public class TatooScript : WardrobeItem {

	public int tatoono;
	public static int Tatooselect;

	protected override int itemno { get { return tatoono; } }
	protected override int[] prices { get { return GameManage.gm.tatooprice; } }
	protected override string selectedkey { get { return "TatooSelected"; } }

	public void OnSelectTatoo(){
		// Sets the shared index that shirtshow reads every frame.
		Tatooselect = tatoono;
		displayprice();
	}
}
