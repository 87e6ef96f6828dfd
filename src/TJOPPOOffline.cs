/*
 * Connects Unity to an Android Java object for offline payments. Start creates and initializes the
 * object, and the static methods forward pay, exit and lifecycle calls to it. DoPay registers the
 * callback with CallBackManager and passes its id along. The pay result comes back as a
 * "status|id" string in TJOPPOOffline_OnPayCallBack.
 */
using UnityEngine;

public class TJOPPOOffline : MonoBehaviour {
	/// <summary>
	/// Static so that the static methods share it; it stays null until Start runs, so calling them
	/// earlier throws.
	/// </summary>
	static AndroidJavaObject _TJOPPOOffline=null;

	//初始化SDK
	void Start() {
		_TJOPPOOffline  = new AndroidJavaObject("com.tj.sdk.TJOPPOOffline");
		_TJOPPOOffline.Call("Init", "YOUR_OPPO_APP_SECRET"); 
	}

	//支付结果
	public enum PayResult{
		支付成功=0,//支付成功
		支付取消=1,//支付取消
		支付失败=2,//支付失败
		运营商支付=3,//MOBILE支付
		All=4
	}

	//Unity回调方法
	public void TJOPPOOffline_OnPayCallBack(string param) {
		Debug.Log ("param = "+ param);
		// For "Cancel|7", args[0] picks the branch and callback 7 runs with "支付取消"; any unmatched
		// status runs no callback.
		string[] args=param.Split('|');
        switch (args[0])
	    {
		   case "Success":
			 CallBackManager.Get(args[1], true).Run(PayResult.支付成功.ToString());
	         break;
		   case "Failure":
			 CallBackManager.Get(args[1], true).Run(PayResult.支付失败.ToString());
		     break;
		    case "Cancel":
			 CallBackManager.Get(args[1], true).Run(PayResult.支付取消.ToString());
		     break;
		    case "Operator":
			 CallBackManager.Get(args[1], true).Run(PayResult.运营商支付.ToString());
		     break;
         }
	}

	//OPPO支付
	public static void DoPay (int amount, string name, string info, CallBackInfo cbi) {
		//						  回调编号					总价(分)          商品名称              商品描述
		_TJOPPOOffline.Call("DoPay", CallBackManager.Set(cbi), amount, name, info);
	}

	//退出游戏
	public static void DoExit () {
		_TJOPPOOffline.Call("DoExit");
	}

	//生命周期 OnPause
	public static void OnPause () {
		_TJOPPOOffline.Call("OnPause");
	}

	//生命周期 OnResume
	public static void OnResume () {
		_TJOPPOOffline.Call("OnResume");
	}
}
