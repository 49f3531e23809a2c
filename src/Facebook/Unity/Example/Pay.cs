/*
 * Draws a menu with a product text field and a button; pressing the button sends a Facebook canvas
 * payment request for one unit of the entered product, reporting back through HandleResult.
 */
using UnityEngine;
using Facebook;

namespace Facebook.Unity.Example
{
    internal class Pay : MenuBase
    {
        private string payProduct = string.Empty;

        protected override void GetGui()
        {
            this.LabelAndTextField("Product: ", ref this.payProduct);
            if (this.Button("Call Pay"))
            {
                this.CallFBPay();
            }
            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            FB.Canvas.Pay(
                this.payProduct,
                "purchaseitem",
                1,
                callback: this.HandleResult);
        }
    }
}
