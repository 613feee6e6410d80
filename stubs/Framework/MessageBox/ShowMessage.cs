// Stand-in for the program's message boxes (Quest.Tuning.MessageBox): shows a message and returns the
// user's answer; each message also goes to the log. Partial: each user of further kinds of message adds
// them in a file of its own.
using System;
using System.Windows.Forms;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.MessageBox
{
    public static partial class ShowMessage
    {
        /// <summary>When set (unattended runs, tests), it answers each message in place of the user and no
        /// box is shown.</summary>
        public static Func<string, MessageBoxButtons, DialogResult> Answer;

        public static DialogResult Error(string aText, MessageBoxButtons aButtons)
        {
            return Show(aText, "Error", aButtons, MessageBoxIcon.Error);
        }

        private static DialogResult Show(string aText, string aCaption, MessageBoxButtons aButtons, MessageBoxIcon aIcon)
        {
            TLogMessage.SendLog(LogCategory.Action, aCaption + ": " + aText);
            Func<string, MessageBoxButtons, DialogResult> lAnswer = Answer;
            if (lAnswer != null)
                return lAnswer(aText, aButtons);
            return System.Windows.Forms.MessageBox.Show(aText, aCaption, aButtons, aIcon);
        }
    }
}
