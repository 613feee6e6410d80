// The host's part, and no more: the program's main window holding the Inspect SGA page and its status bar,
// the page joined to its controller, the groups requested.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Inspector;

namespace Quest.Tuning.Host
{
    public static class THost
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }

        /// <summary>Joins aUI to the module's controller both ways.</summary>
        public static TInspectorController Join(InspectorUI aUI)
        {
            TInspectorController lController = TInspectorController.GetInspectorController(aUI.ExecuteInUI);
            aUI.ExecuteInController = lController.ProcessUIRequest;
            aUI.ExecuteInController_Dispatcher = lController.ProcessUIRequest_Dispatcher;
            return lController;
        }

        /// <summary>Asks for the groups; they come back to the group list through the controller.</summary>
        public static void RequestGroups(InspectorUI aUI)
        {
            aUI.ExecuteInController_Dispatcher(TInspectorUIAction.GetGroups, new JobGroups());
        }
    }

    public class frmMain : Form
    {
        private readonly InspectorUI FInspector = new InspectorUI();
        private readonly PanelControl FStatus = new PanelControl();

        public frmMain()
        {
            Text = "Inspect SGA";
            Size = new System.Drawing.Size(1100, 760);
            FInspector.Dock = DockStyle.Fill;
            FStatus.Dock = DockStyle.Bottom;
            FStatus.Height = 24;
            Controls.Add(FInspector);
            Controls.Add(FStatus);
            TInspectorController lController = THost.Join(FInspector);
            FInspector.StartStatusBar(FStatus);
            FInspector.LoadLayout();
            FInspector.AttachCommonPopup();
            FInspector.initHelp();
            FInspector.IsTabSelected(true);
            Shown += (s, e) => THost.RequestGroups(FInspector);
            FormClosing += (s, e) => lController.ProcessControllerRequest(WorkflowControllerCommandType.CloseAll, null);
        }
    }
}
