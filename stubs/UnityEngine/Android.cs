// Stand-in for the Android bridge used for billing: AndroidJavaClass/AndroidJavaObject. The
// activity records each call and answers nothing, so a purchase stays unpaid; only a test's own
// call to the game's PayOk completes one, as the store's callback would.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Host side: every call made on the activity, with its arguments.
        public static readonly List<(string method, object[] args)> Calls = new List<(string, object[])>();
        public void Call(string methodName, params object[] args) => Calls.Add((methodName, args));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}
