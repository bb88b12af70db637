// Stand-in for the Facebook SDK for Unity (an analytics service). It sends nothing anywhere: each
// call prints one line, so a run shows what the game reports.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete = null)
        {
            IsInitialized = true;
            Console.WriteLine("FB Init");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Console.WriteLine("FB ActivateApp");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> logParameters = null)
        {
            Console.WriteLine("FB LogAppEvent " + logEvent + (valueToSum == null ? "" : " " + valueToSum)
                + (logParameters == null ? "" : " " + string.Join(", ", logParameters.Select(p => p.Key + "=" + p.Value))));
        }
    }
}
