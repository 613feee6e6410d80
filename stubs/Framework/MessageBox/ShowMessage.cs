// Stand-in for the program's message boxes (Quest.Tuning.MessageBox): an error, warning, information or
// question shown to the user, who answers with one of the buttons. OnShow, when set (by a test or an
// automation), receives the kind and the text and answers in the user's place.
using System;
using System.Windows.Forms;

namespace Quest.Tuning.MessageBox
{
    public static class ShowMessage
    {
        public static Func<string, string, DialogResult> OnShow;

        public static DialogResult Error(string aText, MessageBoxButtons aButtons)
        {
            return Show("Error", aText, "Error", aButtons, MessageBoxIcon.Error);
        }

        public static DialogResult Error(string aText, string aCaption, MessageBoxButtons aButtons)
        {
            return Show("Error", aText, aCaption, aButtons, MessageBoxIcon.Error);
        }

        public static DialogResult Warning(string aText, MessageBoxButtons aButtons)
        {
            return Show("Warning", aText, "Warning", aButtons, MessageBoxIcon.Warning);
        }

        // aText explains aQuestion, with <br/> line breaks (the program's boxes show HTML-formatted text); aTitle heads the box.
        public static DialogResult Warning(string aQuestion, string aText, string aTitle, MessageBoxButtons aButtons)
        {
            return Show("Warning", aText.Replace("<br/>", Environment.NewLine) + Environment.NewLine + Environment.NewLine + aQuestion, aTitle, aButtons, MessageBoxIcon.Warning);
        }

        public static DialogResult Information(string aText, MessageBoxButtons aButtons)
        {
            return Show("Information", aText, "Information", aButtons, MessageBoxIcon.Information);
        }

        public static DialogResult Question(string aText, MessageBoxButtons aButtons)
        {
            return Show("Question", aText, "Question", aButtons, MessageBoxIcon.Question);
        }

        private static DialogResult Show(string aKind, string aText, string aCaption, MessageBoxButtons aButtons, MessageBoxIcon aIcon)
        {
            Func<string, string, DialogResult> lOnShow = OnShow;
            if (lOnShow != null)
                return lOnShow(aKind, aText);
            return System.Windows.Forms.MessageBox.Show(aText, aCaption, aButtons, aIcon);
        }
    }
}
