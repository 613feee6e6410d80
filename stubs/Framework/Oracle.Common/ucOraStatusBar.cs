// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the status bar of a module's page, a text
// panel for each TStatusBarID and a progress bar that runs while the module is busy.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Oracle.Common
{
    public class ucOraStatusBar : UserControl
    {
        private readonly StatusStrip FStrip = new StatusStrip();
        private readonly ToolStripProgressBar FProgress = new ToolStripProgressBar();
        private readonly Dictionary<TStatusBarID, ToolStripStatusLabel> FLabels = new Dictionary<TStatusBarID, ToolStripStatusLabel>();

        public ucOraStatusBar()
        {
            FStrip.Dock = DockStyle.Fill;
            FStrip.SizingGrip = false;
            foreach (TStatusBarID lID in System.Enum.GetValues(typeof(TStatusBarID)))
            {
                ToolStripStatusLabel lLabel = new ToolStripStatusLabel();
                lLabel.Spring = true;
                lLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                FLabels[lID] = lLabel;
                FStrip.Items.Add(lLabel);
            }
            FProgress.Style = ProgressBarStyle.Marquee;
            FProgress.Visible = false;
            FStrip.Items.Add(FProgress);
            Controls.Add(FStrip);
        }

        /// <summary>Shows the status bar in aPanel, the host's place for it.</summary>
        public void On(PanelControl aPanel)
        {
            aPanel.Controls.Add(this);
        }

        public void SetProgressbarVisible(bool aVisible)
        {
            FProgress.Visible = aVisible;
        }

        public void SetDisplayText(TStatusBarID aLabel, string aValue)
        {
            FLabels[aLabel].Text = aValue;
        }
    }
}
