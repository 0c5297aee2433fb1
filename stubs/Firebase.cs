// Stand-in for the Firebase Analytics service (Firebase.Analytics): it is not rebuilt, each call
// is written to the log. Also the Facebook SDK's namespace (Facebook.Unity), of which nothing is
// called.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Debug.Log("FirebaseAnalytics::SetCurrentScreen: " + screenName + ", " + screenClass);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Debug.Log("FirebaseAnalytics::LogEvent: " + name + ", " + parameterName + ", " + parameterValue);
        }
    }
}

namespace Facebook.Unity
{
    class FB
    {
    }
}
