// Stand-in for the program's settings location: the folder where the stand-ins keep their settings,
// log, usage events and data. The environment variable INSPECTOR_SETTINGS names it; by default it
// lies in the user's application data folder.
using System;
using System.IO;

namespace Quest.Tuning.Common
{
    public static class TStandInSettings
    {
        public static string Folder
        {
            get
            {
                string lFolder = Environment.GetEnvironmentVariable("INSPECTOR_SETTINGS");
                if (string.IsNullOrEmpty(lFolder))
                    lFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuestInspector");
                Directory.CreateDirectory(lFolder);
                return lFolder;
            }
        }
    }
}
