// Stand-in for the ads SDK (UnityEngine.Advertisements): supported, ready once initialised, and a
// shown ad plays no video and reports at once how the host has the player end it (Host.AdResult).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported => true;
        public static bool allowPrecache { get; set; }

        public static void Initialize(string appId, bool testMode) => initialized = true;
        public static bool isReady(string zoneId) => initialized;

        public static void Show(string zoneId, ShowOptions options) => options.resultCallback?.Invoke(Host.AdResult);
    }
}
