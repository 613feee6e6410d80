// Stand-in for the program's common preferences (Quest.Tuning.Oracle.Common): the module's data folder
// (InspectorData in the settings folder) and the interface language.
using System.IO;
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    public class TParaComm
    {
        private static readonly TParaComm FInstance = new TParaComm();

        public static TParaComm Instance
        {
            get { return FInstance; }
        }

        public string InspectorDataDirectory
        {
            get { return Directory.CreateDirectory(Path.Combine(TStandInSettings.Folder, "InspectorData")).FullName; }
        }

        public string LanguageName
        {
            get { return "English"; }
        }
    }
}
