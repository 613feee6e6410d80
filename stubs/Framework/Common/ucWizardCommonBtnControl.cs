// Stand-in for the program's framework (Quest.Tuning.Common): the Back, Next, Finish and Cancel buttons of a wizard.
using System.Drawing;
using System.Windows.Forms;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Common
{
    public class ucWizardCommonBtnControl : UserControl
    {
        public DevExpressSimpleButton btnBack;
        public DevExpressSimpleButton btnNext;
        public DevExpressSimpleButton btnFinish;
        public DevExpressSimpleButton btnCancel;

        public ucWizardCommonBtnControl()
        {
            Height = 40;
            btnCancel = AddButton("Cancel", 1);
            btnFinish = AddButton("&Finish", 2);
            btnNext = AddButton("&Next >", 3);
            btnBack = AddButton("< &Back", 4);
            btnCancel.TabIndex = 3;
            btnFinish.TabIndex = 2;
            btnNext.TabIndex = 1;
            btnBack.TabIndex = 0;
        }

        // The buttons sit in a row at the right edge, aPlace counted from the right.
        private DevExpressSimpleButton AddButton(string aText, int aPlace)
        {
            DevExpressSimpleButton lButton = new DevExpressSimpleButton();
            lButton.Text = aText;
            lButton.Size = new Size(80, 25);
            lButton.Location = new Point(Width - aPlace * 88, 8);
            lButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(lButton);
            return lButton;
        }
    }
}
