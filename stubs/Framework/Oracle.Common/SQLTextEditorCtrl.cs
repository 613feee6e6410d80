// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the SQL text view of a module, a SyntaxEditor
// under a toolbar that hands the SQL (the selection, or all of it) to the optimizing modules.
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace Quest.Tuning.Oracle.Common
{
    public delegate void TSQLTextEditorClickEventHandler();

    public class SQLTextEditorCtrl : UserControl
    {
        public SyntaxEditor syeSQLText = new SyntaxEditor();
        private readonly ToolStrip FBar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripSplitButton btnOptimize = new ToolStripSplitButton("Optimize") { Name = "btnOptimize", Visible = false };

        public event TSQLTextEditorClickEventHandler OnClickOpenSQLinSQLInspector;
        public event TSQLTextEditorClickEventHandler OnClickOptimizeInOptimizationQueueBtn;
        public event TSQLTextEditorClickEventHandler OnClickOptimizeInSQLabBtn;
        public event TSQLTextEditorClickEventHandler OnClickOptimizeInSQLabBaselineBtn;

        public SQLTextEditorCtrl()
        {
            syeSQLText.Dock = DockStyle.Fill;
            btnOptimize.ButtonClick += (s, e) => Raise(OnClickOptimizeInOptimizationQueueBtn);
            btnOptimize.DropDownItems.Add("Optimize in the SQL Optimization Queue", null, (s, e) => Raise(OnClickOptimizeInOptimizationQueueBtn));
            btnOptimize.DropDownItems.Add("Rewrite in SQL Lab", null, (s, e) => Raise(OnClickOptimizeInSQLabBtn));
            btnOptimize.DropDownItems.Add("Plan control in SQL Lab", null, (s, e) => Raise(OnClickOptimizeInSQLabBaselineBtn));
            FBar.Items.Add(btnOptimize);
            FBar.Items.Add("Open in SQL Inspector", null, (s, e) => Raise(OnClickOpenSQLinSQLInspector));
            Controls.Add(syeSQLText);
            Controls.Add(FBar);
        }

        private static void Raise(TSQLTextEditorClickEventHandler aEvent)
        {
            if (aEvent != null)
                aEvent();
        }

        /// <summary>Offers "Optimize" (the SQL Optimization Queue by default, SQL Lab in its drop-down).</summary>
        public bool ShowOptimizeWithDefault
        {
            get { return btnOptimize.Visible; }
            set { btnOptimize.Visible = value; }
        }

        public string SQLText
        {
            get { return syeSQLText.Text; }
            set { syeSQLText.Text = value; }
        }

        public string SelectedText
        {
            get { return syeSQLText.SelectedView.SelectedText; }
        }

        /// <summary>The editor's popup menu: copy, and cut and paste unless aReadOnly.</summary>
        public void AttachCommonPopup(bool aReadOnly)
        {
            ContextMenuStrip lMenu = new ContextMenuStrip();
            lMenu.Items.Add("Copy", null, (s, e) => Clipboard.SetText(SelectedText != "" ? SelectedText : SQLText));
            if (!aReadOnly)
            {
                lMenu.Items.Add("Cut", null, (s, e) => { if (SelectedText != "") { Clipboard.SetText(SelectedText); syeSQLText.SelectedView.SelectedText = ""; } });
                lMenu.Items.Add("Paste", null, (s, e) => syeSQLText.SelectedView.SelectedText = Clipboard.GetText());
            }
            syeSQLText.ContextMenuStrip = lMenu;
        }
    }
}
