using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Host;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>The program's main window (host/) on a thread of its own, its controller holding two groups: "Empty",
    /// and "Production" with a snapshot job that has run against the database stand-in.</summary>
    public class TMainWindow : IDisposable
    {
        // The controller is a singleton made with the first UI that asks for it; the window must get its own.
        private static readonly FieldInfo FSingleton = typeof(TInspectorController).GetField("FInspController", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object FPrevious = FSingleton.GetValue(null);
        private readonly string FStore = Path.Combine(Path.GetTempPath(), "InspectorMainWindowTests", Guid.NewGuid().ToString());
        private readonly Thread FThread;
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to each message box.</summary>
        public DialogResult Answer = DialogResult.OK;
        public readonly JobGroup Group;
        public frmMain Form;

        public TMainWindow()
        {
            Environment.SetEnvironmentVariable("INSPECTOR_ENGINE_STORE", FStore);
            ShowMessage.OnShow = (aKind, aText) => { lock (Messages) Messages.Add(aKind + ": " + aText); return Answer; };
            FSingleton.SetValue(null, null);
            TInspectorController lSetup = TInspectorController.GetInspectorController(null);
            lSetup.ProcessUIRequest(TInspectorUIAction.AddGroup, new JobGroup { GroupName = "Empty", ConnectionProfile = "INSPECTOR@ORCL" });
            Group = (JobGroup)lSetup.ProcessUIRequest(TInspectorUIAction.AddGroup, new JobGroup { GroupName = "Production", ConnectionProfile = "INSPECTOR@ORCL" });
            JobGroup lRequest = (JobGroup)Group.CloneWithoutJobs();
            lRequest.Jobs.JobCollection.Add(0, new InspJob { InspName = "Top selects", InspType = TInspJobType.Snapshot, AdHocSnapshot = 1, AllSQL = 0, SQLType = "S", IgnoreInternalSQL = 1,
                TopSQL = 3, OrderByColName = { "BUFFER_GETS" }, OrderByColOrder = { "D" }, DisplayColName = { "EXECUTIONS", "BUFFER_GETS" }, DisplayColType = { "N", "N" } });
            InspJob lJob = (InspJob)((Jobs)lSetup.ProcessUIRequest(TInspectorUIAction.AddJob, lRequest)).JobCollection.Values.Single();
            lRequest = (JobGroup)Group.CloneWithoutJobs();
            lRequest.Jobs.AddJob(new InspJob { JobID = lJob.JobID });
            lSetup.ProcessUIRequest_Dispatcher(TInspectorUIAction.RunJob, lRequest);
            for (int i = 0; i < 600 && lSetup.IsAnyJobInProcessing; i++)
                Thread.Sleep(50);
            FSingleton.SetValue(null, null);

            ManualResetEvent lShown = new ManualResetEvent(false);
            FThread = new Thread(() =>
            {
                Form = new frmMain();
                Form.Shown += (s, e) => lShown.Set();
                Application.Run(Form);
            });
            FThread.SetApartmentState(ApartmentState.STA);
            FThread.Start();
            Assert.True(lShown.WaitOne(30000), "the window does not show");
        }

        public T Find<T>(string aName) where T : Control
        {
            return (T)Form.Controls.Find(aName, true).Single();
        }

        public GridView View(string aGrid)
        {
            return (GridView)Find<GridControl>(aGrid).MainView;
        }

        /// <summary>Runs aAction on the window's thread, then waits there until aDone holds.</summary>
        public void Do(Action aAction, Func<bool> aDone, [CallerFilePath] string aFile = "", [CallerLineNumber] int aLine = 0)
        {
            Form.Invoke(aAction);
            for (int i = 0; i < 400 && !(bool)Form.Invoke(aDone); i++)
                Thread.Sleep(50);
            Assert.True((bool)Form.Invoke(aDone), "not done: " + Path.GetFileName(aFile) + ":" + aLine);
        }

        public T Get<T>(Func<T> aValue)
        {
            return (T)Form.Invoke(aValue);
        }

        public void Dispose()
        {
            // The window closes once its controller runs nothing (TerminateProgram refuses while a command runs).
            TInspectorController lController = (TInspectorController)FSingleton.GetValue(null);
            for (int i = 0; i < 400 && lController.IsAnyJobInProcessing; i++)
                Thread.Sleep(50);
            // The windows of the modules that received work from this one close with it, as the program ends.
            Form.Invoke(new Action(() => { foreach (Form lOther in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList()) lOther.Close(); }));
            Form.Invoke(new Action(Form.Close));
            FThread.Join(10000);
            FSingleton.SetValue(null, FPrevious);
            ShowMessage.OnShow = null;
            Directory.Delete(FStore, true);
        }
    }

    public class MainWindowTests : IClassFixture<TMainWindow>
    {
        private readonly TMainWindow FWindow;

        public MainWindowTests(TMainWindow aWindow)
        {
            FWindow = aWindow;
        }

        /// <summary>Selects "Production" in the group list (the window opens on "Empty") and waits for its job.</summary>
        private GridView SelectProduction()
        {
            GridView lJobs = FWindow.View("grdInspectJobs");
            ucCommonGroupList lGroups = FWindow.Find<ucCommonGroupList>("ucGroupListCtrl");
            FWindow.Do(() => lGroups.lkpGroupList.EditValue = "", () => lGroups.Groups != null && lGroups.Groups.Count == 2 && lJobs.RowCount == 0);
            FWindow.Do(() => lGroups.lkpGroupList.EditValue = FWindow.Group.GroupID, () => lJobs.RowCount == 1);
            return lJobs;
        }

        [Fact]
        public void SelectingAGroupFillsTheJobGrid()
        {
            GridView lJobs = SelectProduction();
            Assert.Equal("Top selects", FWindow.Get(() => lJobs.GetRowCellValue(0, "InspectorName")));
            Assert.Equal("Complete", FWindow.Get(() => lJobs.GetRowCellDisplayText(0, "Status")));
            Assert.Equal(3, FWindow.Get(() => lJobs.GetRowCellValue(0, "NoOfSQL")));
            Assert.Equal("ad hoc", FWindow.Get(() => lJobs.GetRowCellValue(0, "StartTime")));
            Assert.Empty(FWindow.Messages);
        }

        [Fact]
        public void FocusingAJobFillsTheSQLGrid()
        {
            GridView lJobs = SelectProduction();
            FWindow.Do(() => lJobs.FocusedRowHandle = 0, () => FWindow.View("grdSQLList").RowCount == 3);
            GridView lSQLs = FWindow.View("grdSQLList");
            Assert.Equal(new[] { "2,640,000", "250,000", "48,000" }, FWindow.Get(() => Enumerable.Range(0, 3).Select(r => lSQLs.GetRowCellDisplayText(r, "BUFFER_GETS")).ToArray()));
            Assert.Equal(LocalizeColumn.ToDisplay("BUFFER_GETS"), FWindow.Get(() => lSQLs.Columns["BUFFER_GETS"].Caption));
            Assert.NotEqual("BUFFER_GETS", LocalizeColumn.ToDisplay("BUFFER_GETS"));
            Assert.Empty(FWindow.Messages);
        }

        [Fact]
        public void FocusingASQLShowsItsText()
        {
            GridView lJobs = SelectProduction();
            FWindow.Do(() => lJobs.FocusedRowHandle = 0, () => FWindow.View("grdSQLList").RowCount == 3);
            SQLTextEditorCtrl lText = FWindow.Find<SQLTextEditorCtrl>("syeSQLTextEditor");
            Assert.Equal("SELECT o.order_id, o.order_total FROM orders o WHERE o.status = :b1 ORDER BY o.order_date", FWindow.Get(() => lText.SQLText));
            FWindow.Do(() => FWindow.View("grdSQLList").FocusedRowHandle = 1, () => lText.SQLText != "" && !lText.SQLText.StartsWith("SELECT o.order_id"));
            Assert.StartsWith("SELECT", FWindow.Get(() => lText.SQLText));
            Assert.Empty(FWindow.Messages);
        }
    }
}
