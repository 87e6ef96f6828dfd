using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TJReYunAPI : MonoBehaviour {
	/// <summary>
	/// This is set by the most recent Awake. Every static method below returns silently while it is
	/// unset.
	/// </summary>
	private static TJReYunAPI Instance;
	private const string Url = @"http://log.reyun.com/receive/rest/";
	public string AppID;

	/// <summary>
	/// This is the same value that is sent as context.deviceid, so "who" and "deviceid" always
	/// match.
	/// </summary>
	private static string Who {
		get{ return SystemInfo.deviceUniqueIdentifier; }
	}

	void Awake () {
		Instance = this;
	}

	private static IEnumerator Request (string api, string data) {
        // The data is posted as a UTF-8 body to the base Url with the api name appended, e.g.
        // ".../rest/install". A failure is only logged and is not retried.
        WWW www = new WWW(Url + api, System.Text.Encoding.UTF8.GetBytes(data));
        yield return www;
        if (string.IsNullOrEmpty (www.error)) {
            Debug.Log (www.text);
        } else {
            Debug.Log (www.error);
        }
        // Dispose comes after the yield so the request finishes before it is released.
        www.Dispose ();
    }

	/// <summary>
	/// User creates a new device
	/// </summary>
	public static void Install () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		// The coroutine runs on Instance, so a request still in flight stops if that object is
		// destroyed or disabled.
		Instance.StartCoroutine(Request ("install", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// User starts the app(each time)
	/// </summary>
	public static void Startup () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		// Like Install, this sends no "who" field, only the appid and deviceid.
		Instance.StartCoroutine(Request ("startup", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// User creates a (new) game account assiciated with a creating role action
	/// </summary>
	public static void Register () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		Instance.StartCoroutine(Request ("register", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// User creates/logs a role
	/// </summary>
	public static void Loggedin () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		Instance.StartCoroutine(Request ("loggedin", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// Payment/recharge event
	/// </summary>
	public static void Payment () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		// Every context field here is sent as an empty string. Fill them in before relying on
		// payment data.
		ctx["currencyAmount"] = string.Empty;		//payment amount (number)
		ctx["currencytype"] = string.Empty;		//payment currency
		ctx["iapamount"] = string.Empty;		//virtual coin amount (number)
		ctx["iapname"] = string.Empty;		//product name
		ctx["paymenttype"] = string.Empty;		//payment type
		ctx["transactionid"] = string.Empty;		//transaction id
		ctx["virtualcoinamount"] = string.Empty;		//total amount of virtual coin (number)
		Instance.StartCoroutine(Request ("payment", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// Use virtual coin event(trading/inflow/outflow)
	/// </summary>
	public static void Economy () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		// These fields are sent as empty strings.
		ctx["itemamount"] = string.Empty;		//item amount purchased or used
		ctx["itemname"] = string.Empty;		//item name purchased or used (eg.hp or gold or equipment)
		ctx["itemtotalprice"] = string.Empty;		//total cost of item purchased or used
		Instance.StartCoroutine(Request ("economy", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// Task/quest event
	/// </summary>
	public static void Quest () {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		// These fields are sent as empty strings.
		ctx["questid"] = string.Empty;		//quest id or quest name
		ctx["queststatus"] = string.Empty;		//quest status (beginning or success or fail)
		ctx["questtype"] = string.Empty;		//quest type
		Instance.StartCoroutine(Request ("quest", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// In-game event
	/// </summary>
	public static void Event (string id) {
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		// The caller's id is sent as "what", with no check for null or empty.
		data["what"] = id;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		Instance.StartCoroutine(Request ("event", MiniJSON.Json.Serialize(data)));
	}

	/// <summary>
	/// heartbeat event (use for retention analysis)(send each day)
	/// </summary>
	public static void Heartbeat () {
		// Nothing here limits this to once a day. The caller has to schedule it.
		if(!Instance)
			return;
		Dictionary<string, object> data = new Dictionary<string, object> ();
		Dictionary<string, object> ctx = new Dictionary<string, object>();
		data["appid"] = Instance.AppID;
		data["who"] = Who;
		data["context"] = ctx;
		ctx["deviceid"] = SystemInfo.deviceUniqueIdentifier;
		Instance.StartCoroutine(Request ("heartbeat", MiniJSON.Json.Serialize(data)));
	}
}
