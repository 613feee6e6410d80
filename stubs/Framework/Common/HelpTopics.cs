// Stand-in for the program's help system (Quest.Tuning.Common): the help topics that the module names,
// and how a control is tied to its topic.
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public enum HelpTopics
    {
        FilterHelp,
        InspAgt_AddInspectorWizard,
        InspectorExplainPlan,
        InspectorGroupList,
        InspectorJobs,
        InspectorSQLList,
        InspectorSQLText
    }

    public static class THelpFile
    {
        /// <summary>F1 on aControl opens aTopic of the provider's help file.</summary>
        public static void AssignHelpTopic(HelpProvider aProvider, Control aControl, HelpTopics aTopic)
        {
            aProvider.SetHelpNavigator(aControl, HelpNavigator.KeywordIndex);
            aProvider.SetHelpKeyword(aControl, aTopic.ToString());
            aProvider.SetShowHelp(aControl, true);
        }

        public static void AssignHelpTopicCascade(HelpProvider aProvider, Control aControl, HelpTopics aTopic)
        {
            AssignHelpTopic(aProvider, aControl, aTopic);
            foreach (Control lChild in aControl.Controls)
                AssignHelpTopicCascade(aProvider, lChild, aTopic);
        }
    }
}
