/*
 * Wraps native functions linked into the iOS player through "__Internal" behind static methods
 * that forward their arguments. ScreenSize turns the native "WxH" string into a Vector2.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class TJiOS : MonoBehaviour {
	[DllImport("__Internal",EntryPoint="TJiOS_GetScreenSize")]
	static extern string TJiOS_GetScreenSize ();
	[DllImport("__Internal",EntryPoint="TJiOS_ShowMessage")]
	static extern void TJiOS_ShowMessage(string msg);
	[DllImport("__Internal",EntryPoint="TJiOS_ReviewApp")]
	static extern void TJiOS_ReviewApp(string appid);
	[DllImport("__Internal",EntryPoint="TJiOS_NativeShare")]
	static extern void TJiOS_NativeShare (string title, string image, string url);
	
	public static Vector2 ScreenSize {
		get{
			// For "750x1334" this gives (750, 1334); float.Parse uses the current culture, and a
			// string without 'x' makes sizes[1] throw.
			string[] sizes = TJiOS_GetScreenSize().Split ('x');
			return new Vector2 (float.Parse (sizes [0]), float.Parse (sizes [1]));
		}
	}
	
	public static void ShowMessage (string msg) {
		TJiOS_ShowMessage (msg);
	}
	
	public static void ReviewApp (string appid) {
		TJiOS_ReviewApp (appid);
	}
	
	//原生分享
	public static void NativeShare (string title, string image, string url) {
		TJiOS_NativeShare (title, image, url);
	}
}
