// Stand-in for the program's framework (Quest.Tuning.Common): a page link in the left column of a wizard.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public class ucWizardMenuItem : UserControl
    {
        private readonly LinkLabel FLink;

        public ucWizardMenuItem(string aCaption)
        {
            FLink = new LinkLabel { Text = aCaption, Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
            FLink.LinkBehavior = LinkBehavior.HoverUnderline;
            FLink.LinkClicked += (s, e) => OnClick(EventArgs.Empty);
            Controls.Add(FLink);
            Height = 24;
        }

        /// <summary>The link of the page on show is written in bold.</summary>
        public bool Selected
        {
            set { FLink.Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular); }
        }
    }
}
