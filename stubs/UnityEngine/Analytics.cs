// Stand-in for the analytics SDK (UnityEngine.Cloud.Analytics): the start and each custom event, its
// name and data, are printed instead of sent.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        public static void StartSDK(string appId) => Console.WriteLine("analytics started: " + appId);

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("analytics " + customEventName + ": " + string.Join(", ", eventData.Select(e => e.Key + "=" + e.Value)));
    }
}
