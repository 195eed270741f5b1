// Stand-in for the Android host (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable): there
// is no Java here. Every call is recorded, an object result is a new AndroidJavaObject, and a
// runnable handed to runOnUiThread runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made: class, method, arguments.</summary>
        public static readonly List<(string className, string method, object[] args)> calls = new List<(string, string, object[])>();

        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        object Record(string method, object[] args)
        {
            calls.Add((className, method, args));
            if (method == "runOnUiThread" && args.Length > 0 && args[0] is AndroidJavaRunnable run) run();
            return null;
        }

        static T Result<T>(string className) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T); }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Result<T>(className + "." + methodName); }

        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Result<T>(className + "." + methodName); }

        public T GetStatic<T>(string fieldName) { Record(fieldName, new object[0]); return Result<T>(className + "." + fieldName); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
