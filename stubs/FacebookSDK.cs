// Stand-in for the Facebook SDK plug-in: Canvas payments never charge and answer unpaid; the example menu reads host-typed text and presses.
using UnityEngine;

namespace Facebook
{
}

namespace Facebook.Unity
{
	public interface IResult
	{
		string RawResult { get; }
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface IPayResult : IResult
	{
	}

	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public static class FB
	{
		public static class Canvas
		{
			/// <summary>
			/// Unlike the SDK, which opens the Canvas payment dialog and answers after the player
			/// acts, this calls back at once with an error result and charges nothing.
			/// </summary>
			public static void Pay (string product, string action = "purchaseitem", int quantity = 1, FacebookDelegate<IPayResult> callback = null)
			{
				string message = "Payment not made (unpaid): product '" + (product ?? "") + "'";
				if (callback != null) callback(new PayResult(message));
			}
		}

		class PayResult : IPayResult
		{
			string message;

			public PayResult (string message)
			{
				this.message = message;
			}

			public string RawResult { get { return message; } }
			public string Error { get { return message; } }
			public bool Cancelled { get { return false; } }
		}
	}
}

namespace Facebook.Unity.Example
{
	public abstract class MenuBase : MonoBehaviour
	{
		protected abstract void GetGui ();

		private void OnGUI ()
		{
			GetGui();
		}

		protected void LabelAndTextField (string label, ref string text)
		{
			string typed;
			if (StandIn.Host.TakeGuiText(label, out typed)) text = typed;
		}

		protected bool Button (string label)
		{
			return StandIn.Host.TakeGuiPress(label);
		}

		protected void HandleResult (IResult result)
		{
			if (result == null)
			{
				Debug.Log("Facebook: null result");
				return;
			}
			Debug.Log("Facebook result: RawResult: " + result.RawResult + " Error: " + result.Error);
		}
	}
}
