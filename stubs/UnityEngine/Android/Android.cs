// Stand-in for Unity's Android bridge (UnityEngine.Android.Permission, and AndroidJavaClass /
// AndroidJavaObject in UnityEngine): called members only. This is not Android: every permission
// counts as granted, and a Java object cannot be reached, so its constructors throw and the
// callers' own catch paths run.
using System;

namespace UnityEngine.Android
{
    public static class Permission
    {
        public static bool HasUserAuthorizedPermission(string permission) => true;
        public static void RequestUserPermission(string permission) { }
    }
}

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected static Exception NotAndroid(string what) => new PlatformNotSupportedException("Not Android: no Java class " + what);

        protected AndroidJavaObject() { }

        public T Call<T>(string methodName, params object[] args) => throw NotAndroid(methodName);
        public T GetStatic<T>(string fieldName) => throw NotAndroid(fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw NotAndroid(className);
    }
}
