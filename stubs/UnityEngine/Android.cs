// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Calls reach a stand-in of the Java class named; unknown classes throw, as off Android.
    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Func<string, object[], object>> classes = new Dictionary<string, Func<string, object[], object>>
        {
            ["com.cloud.sdk.controls.SDKControl"] = SDKControl.Call,
        };

        readonly Func<string, object[], object> target;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (!classes.TryGetValue(className, out target))
                throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void Call(string methodName, params object[] args) => target(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)target(methodName, args);
        public void CallStatic(string methodName, params object[] args) => target(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => (T)target(methodName, args);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
