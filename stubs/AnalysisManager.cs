// Stand-in for the analytics SDK: it keeps the VIP state and writes each event locally to
// standard output instead of sending it to the analytics server.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetPower.Analysis
{
    public static class AnalysisManager
    {
        private static bool isVip;

        /// <summary>
        /// Keeps the VIP state that the next events go out with.
        /// </summary>
        public static void NotifyVipChanged(bool vip)
        {
            isVip = vip;
        }

        /// <summary>
        /// Writes one line: the event name, the VIP state held now, then each property as
        /// key=value in the order given. properties may be null.
        /// </summary>
        public static void ReportCustomEvent(string eventName, List<KeyValuePair<string, object>> properties)
        {
            IEnumerable<string> fields = new[] { eventName, "vip=" + isVip };
            if (properties != null)
                fields = fields.Concat(properties.Select(p => p.Key + "=" + p.Value));
            Console.WriteLine(string.Join(" ", fields));
        }
    }
}
