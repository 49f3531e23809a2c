// Stand-in for the in-app billing plug-in: the store never charges, every purchase answers unpaid and grants nothing.
using UnityEngine;

public class GamePlayExample : MonoBehaviour
{
	public void Boost ()
	{
		Purchase("boost");
	}

	public void unlocklevels ()
	{
		Purchase("unlocklevels");
	}

	public void unlocklevelsandwrestlers ()
	{
		Purchase("unlockall");
	}

	void Purchase (string productId)
	{
		Debug.Log("Billing: purchase of " + productId + " not completed (unpaid)");
	}
}
