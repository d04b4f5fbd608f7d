// Stand-in for Firebase Analytics: each logged event is written to the console.
namespace Firebase.Analytics {

    public static class FirebaseAnalytics {
        public static void LogEvent(string name) { System.Console.WriteLine("analytics: " + name); }
    }
}
