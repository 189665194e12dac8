// Stand-in for the game engine's bridge to Android's Java classes (UnityEngine.AndroidJavaClass and
// AndroidJavaObject). There is no device: an object keeps what it was given, Intent constants read
// as Android names them, and startActivity prints the intent it receives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// This stub ignores the constructor args, unlike Unity's, which passes them to the Java
        /// constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<AndroidJavaObject>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "setAction":
                    values["action"] = args[0];
                    break;
                case "setType":
                    values["type"] = args[0];
                    break;
                case "putExtra":
                    values[(string)args[0]] = args[1];
                    break;
                case "startActivity":
                    Console.WriteLine("startActivity: " + args[0]);
                    break;
            }
            // Instead of the Java method's result, this stub returns the object itself when T
            // fits, or else default.
            return this is T ? (T)(object)this : default(T);
        }

        public override string ToString()
        {
            return className + " { " + string.Join(", ", values.Select(v => v.Key + ": " + v.Value)) + " }";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            object value;
            if (fieldName.StartsWith("ACTION_"))
            {
                value = "android.intent.action." + fieldName.Substring(7);
            }
            else if (fieldName.StartsWith("EXTRA_"))
            {
                value = "android.intent.extra." + fieldName.Substring(6);
            }
            else
            {
                value = new AndroidJavaObject(fieldName);
            }
            return (T)value;
        }

        /// <summary>
        /// Intent.createChooser: a chooser intent holding the target intent and the title.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            // This stub ignores methodName and always builds a chooser intent.
            AndroidJavaObject chooser = new AndroidJavaObject(className);
            chooser.Call<AndroidJavaObject>("setAction", GetStatic<string>("ACTION_CHOOSER"));
            chooser.Call<AndroidJavaObject>("putExtra", GetStatic<string>("EXTRA_INTENT"), args[0]);
            chooser.Call<AndroidJavaObject>("putExtra", GetStatic<string>("EXTRA_TITLE"), args[1]);
            return (T)(object)chooser;
        }
    }
}
