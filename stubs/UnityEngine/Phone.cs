// Stand-in for the Unity engine: the phone the game runs on and its player settings. Application
// (platform from UNITY_PLATFORM, network reachability set by the host, data paths, the log's event),
// SystemInfo, Screen, Handheld, and Android's Java bridge (AndroidJavaObject/AndroidJavaClass): each
// Java method call prints "[phone] <method> <args>" and is routed to AndroidJavaObject.Handler, the one
// place where answers are given; by default the Phone below answers sign-in, location and battery.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every line of Debug's console.</summary>
        public static event LogCallback logMessageReceived;

        private static string foundDataPath;
        internal static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>From UNITY_PLATFORM (e.g. "Android"), else the desktop this runs on.</summary>
        public static RuntimePlatform platform
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                if (!string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out RuntimePlatform p))
                {
                    return p;
                }
                return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>Wi-fi until the host says otherwise (Engine.SetReachability).</summary>
        public static NetworkReachability internetReachability
        {
            get { return reachability; }
        }

        /// <summary>
        /// UNITY_DATA_PATH, else the src folder of the nearest ancestor (of the current directory, then of
        /// the program's) that holds src/StreamingAssets.
        /// </summary>
        public static string dataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (!string.IsNullOrEmpty(env))
                {
                    return env;
                }
                if (foundDataPath == null)
                {
                    foundDataPath = SearchUp(Directory.GetCurrentDirectory()) ?? SearchUp(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
                }
                return foundDataPath;
            }
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            LogCallback callback = logMessageReceived;
            if (callback != null)
            {
                callback(condition, stackTrace, type);
            }
        }

        private static string SearchUp(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string src = Path.Combine(d.FullName, "src");
                if (Directory.Exists(Path.Combine(src, "StreamingAssets")))
                {
                    return src;
                }
            }
            return null;
        }

        /// <summary>UNITY_PERSISTENT_DATA_PATH, else a folder unity-persistent in the temporary folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "unity-persistent");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class SystemInfo
    {
        /// <summary>UNITY_DEVICE_ID, else one made from the machine's name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
                return string.IsNullOrEmpty(env) ? "device-" + Environment.MachineName.ToLowerInvariant() : env;
            }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        public static int sleepTimeout { get; set; }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.Out.WriteLine("[phone] vibrate");
        }
    }

    /// <summary>A Java object of the phone. Nothing runs Java here: calls print a line and go to Handler.</summary>
    public class AndroidJavaObject
    {
        /// <summary>
        /// Where every Java call arrives: (the receiver's class, the method or field, the arguments) gives
        /// the answer, or null for none. By default the phone's answers from settings (Phone.Answer).
        /// </summary>
        public static Func<string, string, object[], object> Handler = Phone.Answer;

        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Route(methodName, args, true);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Convert<T>(Route(methodName, args, true));
        }

        /// <summary>A static field of the class (not printed); an object field without an answer is a plain object of that name.</summary>
        public T GetStatic<T>(string fieldName)
        {
            object answer = Route(fieldName, new object[0], false);
            if (answer == null && typeof(T) == typeof(AndroidJavaObject))
            {
                answer = new AndroidJavaObject(fieldName);
            }
            return Convert<T>(answer);
        }

        private object Route(string member, object[] args, bool print)
        {
            args = args ?? new object[0];
            if (print)
            {
                var parts = new List<string> { "[phone]", member };
                foreach (object a in args)
                {
                    parts.Add(Format(a));
                }
                Console.Out.WriteLine(string.Join(" ", parts));
            }
            Func<string, string, object[], object> handler = Handler;
            return handler == null ? null : handler(className, member, args);
        }

        private static string Format(object a)
        {
            switch (a)
            {
                case null:
                    return "null";
                case string s:
                    return "\"" + s.Replace("\n", "\\n") + "\"";
                case byte[] b:
                    return "byte[" + b.Length + "]";
                case Array arr:
                    var items = new List<string>();
                    foreach (object o in arr)
                    {
                        items.Add(Format(o));
                    }
                    return "[" + string.Join(", ", items) + "]";
                default:
                    return System.Convert.ToString(a, CultureInfo.InvariantCulture);
            }
        }

        private static T Convert<T>(object answer)
        {
            if (answer == null)
            {
                return default(T);
            }
            return answer is T t ? t : (T)System.Convert.ChangeType(answer, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    /// <summary>
    /// The phone's side of the Java calls, from settings (environment variables). Only on Android
    /// (Application.platform) does anything answer. Answers that the real phone gives by
    /// UnitySendMessage go to the GameObject "WXSDK" by SendMessage:
    /// SdkLogin: the WeChat account UNITY_WX_OPENID (unset: no account, no answer) signs in with a
    /// fresh access token, sent as json_AcToken {openid, access_token};
    /// GetUserInfoReq(access_token, openid): for the token and account of that sign-in, json_UserInfo
    /// {openid, unionid, nickname, sex, province, city, country, headimgurl} from UNITY_WX_UNIONID,
    /// UNITY_WX_NICKNAME, UNITY_WX_SEX (1 man, 2 woman), UNITY_WX_PROVINCE, UNITY_WX_CITY,
    /// UNITY_WX_COUNTRY, UNITY_WX_HEADIMGURL;
    /// GetLocation: LocationResp(UNITY_LOCATION), or ReGetLocation while no address is known;
    /// SdkAskBattery: returns UNITY_BATTERY (the level, 0 to 1).
    /// Other calls (share, open a web page) only print their line.
    /// </summary>
    internal static class Phone
    {
        private static string accessToken;

        internal static object Answer(string className, string member, object[] args)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return null;
            }
            switch (member)
            {
                case "SdkLogin":
                    if (Setting("UNITY_WX_OPENID") != "")
                    {
                        accessToken = Guid.NewGuid().ToString("N");
                        Callback("json_AcToken", Json("openid", Setting("UNITY_WX_OPENID"), "access_token", accessToken));
                    }
                    return null;
                case "GetUserInfoReq":
                    if (args.Length == 2 && accessToken != null && (string)args[0] == accessToken && (string)args[1] == Setting("UNITY_WX_OPENID"))
                    {
                        int sex;
                        int.TryParse(Setting("UNITY_WX_SEX"), out sex);
                        Callback("json_UserInfo", Json("openid", Setting("UNITY_WX_OPENID"), "unionid", Setting("UNITY_WX_UNIONID"),
                            "nickname", Setting("UNITY_WX_NICKNAME"), "sex", sex, "province", Setting("UNITY_WX_PROVINCE"),
                            "city", Setting("UNITY_WX_CITY"), "country", Setting("UNITY_WX_COUNTRY"), "headimgurl", Setting("UNITY_WX_HEADIMGURL")));
                    }
                    return null;
                case "GetLocation":
                    if (Setting("UNITY_LOCATION") != "")
                    {
                        Callback("LocationResp", Setting("UNITY_LOCATION"));
                    }
                    else
                    {
                        Callback("ReGetLocation", null);
                    }
                    return null;
                case "SdkAskBattery":
                    float level;
                    return float.TryParse(Setting("UNITY_BATTERY"), NumberStyles.Float, CultureInfo.InvariantCulture, out level) ? level : null;
                default:
                    return null;
            }
        }

        private static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? "";
        }

        private static void Callback(string method, string message)
        {
            GameObject receiver = GameObject.Find("WXSDK");
            if (receiver != null)
            {
                receiver.SendMessage(method, message);
            }
        }

        private static string Json(params object[] pairs)
        {
            var fields = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                fields[(string)pairs[i]] = pairs[i + 1];
            }
            return System.Text.Json.JsonSerializer.Serialize(fields);
        }
    }
}
