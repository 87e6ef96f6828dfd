/*
 * Checks the callback bookkeeping and how each store and sign-in component turns the native side's
 * '|'-separated answers into results for CallBackInfo callbacks. Answers are delivered with
 * SceneManager.SendMessage, as the phone would deliver them. Each callback appends its results to
 * a list, so their order can be compared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CallBackTests {

    [Fact]
    public void CallBackManagerForgetsOnlyWhenAsked()
    {
        var cbi = new CallBackInfo();
        var id = CallBackManager.Set(cbi);
        // Get with false leaves the callback stored, and with true hands it out one last time;
        // after that the id gives null.
        Assert.Same(cbi, CallBackManager.Get(id, false));
        Assert.Same(cbi, CallBackManager.Get(id, true));
        Assert.Null(CallBackManager.Get(id, false));
    }

    [Fact]
    public void GooglePurchaseReportsPaymentsAndDisposesOnUnload()
    {
        var output = Scene.Load(RuntimePlatform.Android);
        var results = new List<object>();
        TJGooglePurchase.Purchase("coins_100", new CallBackInfo(results.Add));
        // A callback registered by hand stands for a purchase the store answers later. The same id
        // serves both messages, so Purchased (成功) must leave it registered for LogPayment (统计).
        var id = CallBackManager.Set(new CallBackInfo(results.Add));
        SceneManager.SendMessage("TJGooglePurchase", "TJGooglePurchase_OnPayResult", id + "|Purchase|Purchased");
        // LogPayment carries the product, the purchase data and the signature after the id; the
        // last two are kept in PurchaseData and DataSignature.
        SceneManager.SendMessage("TJGooglePurchase", "TJGooglePurchase_OnPayResult", id + "|LogPayment|coins_100|order-data|order-signature");
        Assert.Equal(new object[] { CallBackManager.PayResult.失败, CallBackManager.PayResult.成功, CallBackManager.PayResult.统计 }, results);
        Assert.Equal("order-data", TJGooglePurchase.PurchaseData);
        Assert.Equal("order-signature", TJGooglePurchase.DataSignature);

        SceneManager.UnloadScene();
        // Unloading calls the component's OnDestroy, which must tell the Java side to Dispose.
        Assert.Contains("com.tj.sdk.TJGooglePurchase.Dispose()", output.ToString());
    }

    [Fact]
    public void GoogleRestoreHandsOnRestoredProducts()
    {
        Scene.Load(RuntimePlatform.Android);
        var results = new List<object>();
        TJGooglePurchase.Restore(new CallBackInfo(results.Add));
        SceneManager.SendMessage("TJGooglePurchase", "TJGooglePurchase_OnPayResult", "remove_ads|Purchase|Restored");
        Assert.Equal(new object[] { CallBackManager.RestoreResult.成功, "remove_ads" }, results);
    }

    [Fact]
    public void ApplePurchasesAreAnsweredInOrderAndErrorsAnswerTheLastProduct()
    {
        Scene.Load(RuntimePlatform.IPhonePlayer);
        var unpaid = new List<object>();
        TJApplePurchase.Purchase("gems", new CallBackInfo(unpaid.Add));
        // The iOS side answers this unpaid purchase before Purchase returns, so the callback
        // already holds 失败.
        Assert.Equal(new object[] { CallBackManager.PayResult.失败 }, unpaid);

        // In a scene without TJApplePurchase the store's answers are lost, so these purchases wait for the test's own.
        SceneManager.LoadScene();
        var first = new List<object>();
        var second = new List<object>();
        var last = new List<object>();
        TJApplePurchase.Purchase("gems", new CallBackInfo(first.Add));
        TJApplePurchase.Purchase("gems", new CallBackInfo(second.Add));
        TJApplePurchase.Purchase("coins", new CallBackInfo(last.Add));
        var output = Scene.Load(RuntimePlatform.IPhonePlayer);
        // These answers name a product rather than a callback id, so pending purchases are served
        // in order. The first gems purchase takes Failed, and the second takes Purchased and then
        // LogPayment.
        SceneManager.SendMessage("TJApplePurchase", "TJApplePurchase_OnPayResult", "gems|Purchase|Failed");
        SceneManager.SendMessage("TJApplePurchase", "TJApplePurchase_OnPayResult", "gems|Purchase|Purchased");
        SceneManager.SendMessage("TJApplePurchase", "TJApplePurchase_OnPayResult", "gems|LogPayment");
        // An Error answer names no product. It goes to the last pending purchase, coins, as 错误,
        // and its text is shown through TJiOS.
        SceneManager.SendMessage("TJApplePurchase", "TJApplePurchase_OnPayResult", "|Purchase|Error|Cannot connect to iTunes Store");
        Assert.Equal(new object[] { CallBackManager.PayResult.失败 }, first);
        Assert.Equal(new object[] { CallBackManager.PayResult.成功, CallBackManager.PayResult.统计 }, second);
        Assert.Equal(new object[] { CallBackManager.PayResult.错误 }, last);
        Assert.Contains("TJiOS_ShowMessage Cannot connect to iTunes Store", output.ToString());
    }

    [Fact]
    public void OppoPayResultsMapToTheirNames()
    {
        Scene.Load(RuntimePlatform.Android);
        var results = new List<object>();
        TJOPPOOffline.DoPay(600, "Gems", "600 gems", new CallBackInfo(results.Add));
        foreach (var answer in new string[] { "Success", "Cancel", "Operator" })
        {
            // Each answer gets a fresh callback, so the list grows by one name per answer: Success
            // gives 支付成功, Cancel 支付取消 and Operator 运营商支付.
            SceneManager.SendMessage("TJOPPOOffline", "TJOPPOOffline_OnPayCallBack", answer + "|" + CallBackManager.Set(new CallBackInfo(results.Add)));
        }
        Assert.Equal(new object[] { "支付失败", "支付成功", "支付取消", "运营商支付" }, results);
    }

    [Fact]
    public void GooglePlayConnectReportsItsResult()
    {
        Scene.Load(RuntimePlatform.Android);
        var results = new List<object>();
        TJGooglePlay.Connect(new CallBackInfo(results.Add));
        Assert.False(TJGooglePlay.IsConnected);

        // In a scene without TJGooglePlay the failed answer is lost, so this connection waits for the test's own.
        SceneManager.LoadScene();
        TJGooglePlay.Connect(new CallBackInfo(results.Add));
        Scene.Load(RuntimePlatform.Android);
        // The answer names no callback id, yet it must reach the Connect made in the empty scene,
        // adding 成功 after the earlier 失败.
        SceneManager.SendMessage("TJGooglePlay", "TJGooglePlay_OnConnectResult", "TJGooglePlay|onConnected");
        Assert.Equal(new object[] { CallBackManager.ConnectResult.失败, CallBackManager.ConnectResult.成功 }, results);
    }
}
