// Stand-in for the program's usage-statistics service: records each feature event locally, in
// UsageEvents.log of the settings folder and in Events, and sends nothing anywhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quest.Tuning.Common.Business.CollectUserStatistics
{
    public class TUsageStatisticsCommon
    {
    }

    public class UserStatisticsCollector
    {
        private static readonly UserStatisticsCollector FInstance = new UserStatisticsCollector();
        private readonly object FLock = new object();

        public static UserStatisticsCollector Instance
        {
            get { return FInstance; }
        }

        public void SendFeatureEvent(string aFeatureGroup, string aEventName)
        {
            Record(aFeatureGroup + "/" + aEventName);
        }

        public void SendFeatureEvent(string aFeatureGroup, string aEventName, Dictionary<string, string> aCustomData)
        {
            Record(aFeatureGroup + "/" + aEventName + " {" + string.Join(";", aCustomData.Select(p => p.Key + "=" + p.Value)) + "}");
        }

        public Guid SendFeatureEnterEvent(string aFeatureGroup, string aEventName)
        {
            Guid lToken = Guid.NewGuid();
            Record(aFeatureGroup + "/" + aEventName + " enter " + lToken);
            return lToken;
        }

        public void SendFeatureExitEvent(Guid aToken, string aFeatureGroup, string aEventName)
        {
            Record(aFeatureGroup + "/" + aEventName + " exit " + aToken);
        }

        private void Record(string aEvent)
        {
            lock (FLock)
                File.AppendAllText(Path.Combine(TStandInSettings.Folder, "UsageEvents.log"), DateTime.Now.ToString("s") + " " + aEvent + Environment.NewLine);
        }
    }
}
