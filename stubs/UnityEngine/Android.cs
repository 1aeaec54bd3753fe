// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject): answers the game's few Java calls with a local test account and device id; the share sheet is logged.
using System;
using StandIn;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal string value;
        public AndroidJavaObject(string className) { }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Host.Write("Android share sheet: " + ((AndroidJavaObject)args[0]).value);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            object r = null;
            switch (methodName)
            {
                case "getAccounts": r = new[] { new AndroidJavaObject("android.accounts.Account") { value = "player@example.com" } }; break;
                case "matcher": r = new AndroidJavaObject("java.util.regex.Matcher") { value = (string)args[0] }; break;
                case "matches": r = System.Text.RegularExpressions.Regex.IsMatch(value ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$"); break;
                case "putExtra": value = args[1] as string; r = this; break;
                default: r = typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(methodName) : null; break;
                case "setAction": case "setType": r = this; break;
            }
            return (T)r;
        }

        /// <summary>
        /// Any field name reads the one stored value, and GetStatic gives a string field its own
        /// name, whereas Unity reads the real Java field.
        /// </summary>
        public T Get<T>(string fieldName) => (T)(object)value;

        public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string) ? (object)fieldName : new AndroidJavaObject(fieldName));

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName == "getString") return (T)(object)StandIn.Phone.Device.Id;
            if (methodName == "createChooser") return (T)(object)new AndroidJavaObject("android.content.Intent") { value = ((AndroidJavaObject)args[0]).value + " (" + args[1] + ")" };
            return (T)(object)new AndroidJavaObject(methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
