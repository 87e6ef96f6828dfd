// Stand-in for the Unity engine: only what src/ calls. SceneManager.LoadScene does what the player does when a scene
// opens, SendMessage what UnitySendMessage does; AndroidJavaObject stands for the phone's Java side (com.tj.sdk.*):
// it prints each call, keeps SaveData in memory, and the store and sign-in answer unpaid and not signed in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Unity makes platform a read-only property fixed by the build. Here it is a writable
        /// field, starting at LinuxPlayer, that callers set to pose as a phone.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Unity gives an identifier of the device; this stub gives the machine's name.
        /// </summary>
        public static readonly string deviceUniqueIdentifier = Environment.MachineName;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class MonoBehaviour
    {
        internal bool destroyed;

        public static implicit operator bool(MonoBehaviour exists)
        {
            return exists != null && !exists.destroyed;
        }

        /// <summary>
        /// Unity runs a coroutine one step per frame and returns a Coroutine. This one runs it to
        /// its end before returning, waiting on each WWW it yields.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator) StartCoroutine((IEnumerator)routine.Current);
                if (routine.Current is WWW) ((WWW)routine.Current).request.Wait();
            }
        }
    }

    public class WWW : IDisposable
    {
        public string text;
        public string error;
        internal Task request;

        public WWW(string url, byte[] postData)
        {
            Console.WriteLine("WWW POST " + url + " " + System.Text.Encoding.UTF8.GetString(postData));
            request = Task.Run(() => Post(url, postData));
        }

        void Post(string url, byte[] postData)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var content = new ByteArrayContent(postData);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    var response = client.PostAsync(url, content).Result;
                    text = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Unity's Dispose aborts an unfinished download; this one only prints.
        /// </summary>
        public void Dispose()
        {
            Console.WriteLine("WWW Dispose");
        }
    }

    public class AndroidJavaObject
    {
        static Dictionary<string, object> Preferences = new Dictionary<string, object>();
        string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Java(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Java(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object value;
            Java(methodName, args);
            if (methodName.StartsWith("LoadData") && Preferences.TryGetValue((string)args[1], out value)) return (T)value;
            return default(T);
        }

        void Java(string methodName, object[] args)
        {
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args, Text)) + ")");
            switch (className + "." + methodName)
            {
                case "com.tj.sdk.TJAndroid.SaveData":
                    Preferences[(string)args[1]] = args[2];
                    break;
                case "com.tj.sdk.TJGooglePurchase.Purchase":
                    SceneManager.SendMessage("TJGooglePurchase", "TJGooglePurchase_OnPayResult", args[1] + "|Purchase|Failed");
                    break;
                case "com.tj.sdk.TJGooglePurchase.Restore":
                    SceneManager.SendMessage("TJGooglePurchase", "TJGooglePurchase_OnPayResult", "|Restore|Completed");
                    break;
                case "com.tj.sdk.TJOPPOOffline.DoPay":
                    SceneManager.SendMessage("TJOPPOOffline", "TJOPPOOffline_OnPayCallBack", "Failure|" + args[0]);
                    break;
                case "com.tj.sdk.TJGooglePlay.Connect":
                    SceneManager.SendMessage("TJGooglePlay", "TJGooglePlay_OnConnectResult", "TJGooglePlay|onConnectionFailed");
                    break;
            }
        }

        static string Text(object arg)
        {
            if (arg == null) return "null";
            if (arg is AndroidJavaObject) return ((AndroidJavaObject)arg).className;
            if (arg is object[]) return "[" + string.Join(", ", (object[])arg) + "]";
            return arg.ToString();
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        delegate void NativeLog(string line);
        delegate void NativeMessage(string objectName, string methodName, string message);

        static MonoBehaviour[] Scene = new MonoBehaviour[0];
        static HashSet<Assembly> Resolved = new HashSet<Assembly>();
        static NativeLog Log = Console.WriteLine;
        static NativeMessage Message = SendMessage;

        [DllImport("__Internal")]
        static extern void TJNative_Init(NativeLog log, NativeMessage message);

        /// <summary>
        /// Unity's LoadScene takes a scene name or index and loads it on a later frame. This one
        /// takes the components themselves and calls their Awake, OnEnable and Start at once.
        /// </summary>
        public static void LoadScene(params MonoBehaviour[] components)
        {
            foreach (var component in components) Resolve(component.GetType().Assembly);
            if (Resolve(typeof(SceneManager).Assembly)) TJNative_Init(Log, Message);
            Scene = components;
            foreach (var component in components) Call(component, "Awake");
            foreach (var component in components) Call(component, "OnEnable");
            foreach (var component in components) Call(component, "Start");
        }

        public static void UnloadScene()
        {
            foreach (var component in Scene)
            {
                Call(component, "OnDestroy");
                component.destroyed = true;
            }
            Scene = new MonoBehaviour[0];
        }

        public static void SendMessage(string objectName, string methodName, string message)
        {
            // objectName is ignored here: the first component with a public method of that name
            // gets the message, whereas UnitySendMessage looks the object up by name.
            var receiver = Array.Find(Scene, component => component.GetType().GetMethod(methodName) != null);
            Console.WriteLine("UnitySendMessage " + objectName + "." + methodName + " " + message + (receiver == null ? " (no receiver)" : ""));
            if (receiver != null) receiver.GetType().GetMethod(methodName).Invoke(receiver, BindingFlags.DoNotWrapExceptions, null, new object[] { message }, null);
        }

        static void Call(MonoBehaviour component, string name)
        {
            var method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            var routine = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null) as IEnumerator;
            if (routine != null) component.StartCoroutine(routine);
        }

        // "__Internal", the iOS side linked into the player, is the library that the build makes of TJNative.c.
        static bool Resolve(Assembly assembly)
        {
            if (!Resolved.Add(assembly)) return false;
            NativeLibrary.SetDllImportResolver(assembly, (name, from, path) => name == "__Internal" ? NativeLibrary.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "libTJNative.so")) : IntPtr.Zero);
            return true;
        }
    }
}

// src/ only names this namespace.
namespace UnityEngine.UI
{
    class Text
    {
    }
}
