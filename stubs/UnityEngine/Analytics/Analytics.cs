// Stand-in for Unity Analytics (UnityEngine.Analytics): called members only, the switches the game
// turns off. Nothing is collected or sent.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static bool enabled { get; set; }
        public static bool deviceStatsEnabled { get; set; }
        public static bool initializeOnStartup { get; set; }
        public static bool limitUserTracking { get; set; }
    }

    public static class PerformanceReporting
    {
        public static bool enabled { get; set; }
    }
}
