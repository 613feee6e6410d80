// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the module names of stored layouts,
// the default-layout resources, and the Oracle help.
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    public static class TOracleCommon
    {
        public enum Layouts
        {
            None,
            TuneDynamicSQL,
            AddInspectorJob
        }

        public enum TLayoutsSubName
        {
            Action,
            Module,
            OsUser,
            Program,
            Schema,
            SchemaName,
            Terminal,
            User,
            LookUpEdit1_,
            LookUpEdit2_,
            LookUpEdit3_
        }

        /// <summary>The default layouts; the stand-in ships none, so a layout comes from its file or stays as designed.</summary>
        public static ResourceManager rsLayoutsRM
        {
            get { return new ResourceManager("Quest.Tuning.Oracle.Common.rsLayouts", typeof(TOracleCommon).Assembly); }
        }

        public static string GetOracleHelpFile()
        {
            return Path.Combine(TStandInSettings.Folder, "OracleHelp.chm");
        }

        public static void ShowOracleHelpTopic(Control aOwner, int aTopicId)
        {
            Help.ShowHelp(aOwner, GetOracleHelpFile(), HelpNavigator.TopicId, aTopicId.ToString());
        }
    }
}
