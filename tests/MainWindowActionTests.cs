/*
 * Drives the main window through its toolbar buttons, grid cells and controller requests, then
 * checks the grids, job statuses, stored jobs, written files, queue messages and message texts
 * that follow. Each test gets a fresh TMainWindow, so jobs added in one test never reach another.
 * Helpers read private InspectorUI members by reflection and run each UI step on the window's
 * thread through Do, Get or Invoke. Before the next step they poll until the controller runs no
 * job. Message boxes are answered with FWindow.Answer and recorded in FWindow.Messages, and many
 * tests check for exactly one message or none.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Host;
using Quest.Tuning.Modules;
using Quest.Tuning.Oracle.Common;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>The main window's actions from their buttons and grid cells, each test in a window of its own
    /// (TMainWindow: "Production" holds "Top selects", a snapshot job that has run; "Empty" holds none).</summary>
    public class MainWindowActionTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets a window of its
        /// own, built with seeded groups and a completed first job.
        /// </summary>
        private readonly TMainWindow FWindow = new TMainWindow();

        public void Dispose()
        {
            FWindow.Dispose();
        }

        private GridView Jobs { get { return FWindow.View("grdInspectJobs"); } }
        private GridView SQLs { get { return FWindow.View("grdSQLList"); } }
        private ucCommonGroupList Groups { get { return FWindow.Find<ucCommonGroupList>("ucGroupListCtrl"); } }
        private InspectorUI UI { get { return FWindow.Form.Controls.OfType<InspectorUI>().Single(); } }
        /// <summary>
        /// Passing null returns the singleton the window created, because TMainWindow clears the
        /// singleton before the window starts.
        /// </summary>
        private static TInspectorController Controller { get { return TInspectorController.GetInspectorController(null); } }

        private T Field<T>(string aName)
        {
            // Toolbar items and dialogs are private fields of InspectorUI. If a name is wrong,
            // GetField returns null and the call throws.
            return (T)typeof(InspectorUI).GetField(aName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UI);
        }

        /// <summary>Clicks a toolbar button of the window.</summary>
        private void Click(string aButton)
        {
            // PerformClick runs inside Invoke, so any message the click raises through ShowMessage
            // has already been answered and recorded when Click returns.
            FWindow.Form.Invoke(new Action(() => Field<BarItem>(aButton).PerformClick()));
        }

        /// <summary>Selects aGroupID in the group list and waits until its aJobs jobs are listed and nothing runs.</summary>
        private void SelectGroup(string aGroupID, int aJobs)
        {
            // First waits until the list holds at least the two seeded groups, so the ID set next
            // can match a loaded group.
            FWindow.Do(() => { }, () => Groups.Groups != null && Groups.Groups.Count >= 2);
            // Waiting on the row count alone is not enough, because a load may still be running
            // and the next step would race it. Selecting "" with zero jobs and then a group again
            // makes the group's jobs load anew, which tests use to read what was stored.
            FWindow.Do(() => Groups.lkpGroupList.EditValue = aGroupID, () => Jobs.RowCount == aJobs && !Controller.IsAnyJobInProcessing);
        }

        private string EmptyGroupID
        {
            // Finds "Empty" by name among the loaded groups. Single throws if there is none or
            // more than one.
            get { return FWindow.Get(() => Enumerable.Range(0, Groups.Groups.Count).Select(i => (JobGroup)Groups.Groups.GetGroup(i)).Single(g => g.GroupName == "Empty").GroupID); }
        }

        /// <summary>Selects "Production" and focuses its job "Top selects", whose SQL list then loads.</summary>
        private void OpenProduction(int aJobs = 1)
        {
            // aJobs defaults to 1, just "Top selects"; tests that added "Tonight" pass 2.
            SelectGroup(FWindow.Group.GroupID, aJobs);
            // The job was seeded with TopSQL = 3, so its SQL list holds three rows.
            FWindow.Do(() => Jobs.FocusedRowHandle = Row("Top selects"), () => SQLs.RowCount == 3 && !Controller.IsAnyJobInProcessing);
        }

        private int Row(string aJobName)
        {
            // Finds the row by job name, so no row position is assumed after a job is added.
            // Single throws if the name is missing or repeated.
            return FWindow.Get(() => Enumerable.Range(0, Jobs.RowCount).Single(r => (string)Jobs.GetRowCellValue(r, "InspectorName") == aJobName));
        }

        private string Status(string aJobName)
        {
            // Display text gives the status as shown, such as "Complete", "Aborted" or "New".
            return FWindow.Get(() => Jobs.GetRowCellDisplayText(Row(aJobName), "Status"));
        }

        /// <summary>A snapshot job of aGroup ("Production" by default) due in an hour: Inspect waits for it until it is aborted.</summary>
        private InspJob AddTonight(JobGroup aGroup = null)
        {
            // AddJob takes a clone of the group that holds just the job to add, here "Tonight"
            // under key 0.
            JobGroup lGroup = (JobGroup)(aGroup ?? FWindow.Group).CloneWithoutJobs();
            // AdHocSnapshot = 0 with a time an hour ahead keeps an inspected job running, long
            // enough to be aborted or to block closing.
            lGroup.Jobs.JobCollection.Add(0, new InspJob { InspName = "Tonight", InspType = TInspJobType.Snapshot, AdHocSnapshot = 0, SnapshotTime = DateTime.Now.AddHours(1),
                AllSQL = 0, SQLType = "S", IgnoreInternalSQL = 1, TopSQL = 3, OrderByColName = { "BUFFER_GETS" }, OrderByColOrder = { "D" },
                DisplayColName = { "EXECUTIONS", "BUFFER_GETS" }, DisplayColType = { "N", "N" } });
            // Single assumes the controller answers with just the added job, which now carries its
            // JobID.
            return (InspJob)((Jobs)Controller.ProcessUIRequest(TInspectorUIAction.AddJob, lGroup)).JobCollection.Values.Single();
        }

        /// <summary>Runs aAction on the window's thread, answering with aAnswer the dialog (of type aDialog) that it opens.</summary>
        private void AnswerDialog(string aDialog, Action<Form> aAnswer, Action aAction)
        {
            // The whole sequence runs on the window's thread.
            FWindow.Form.Invoke(new Action(() =>
            {
                // BeginInvoke queues the answer behind aAction. The modal dialog that aAction
                // opens runs its own message loop, which then runs the queued answer on the newest
                // open form whose type name is aDialog. Calling the answer directly would run it
                // before the dialog exists.
                FWindow.Form.BeginInvoke(new Action(() => aAnswer(Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == aDialog))));
                aAction();
            }));
        }

        /// <summary>Types aText into a cell of aGrid as a user does: the cell's editor opened, the text, Enter.</summary>
        private void TypeIntoCell(string aGrid, int aRow, string aField, string aText)
        {
            // The GridControl hosts a DataGridView that holds the cells, and each column's Tag is
            // the GridColumn it shows, which lets a field name be matched to a column.
            DataGridView lGrid = FWindow.Find<GridControl>(aGrid).Controls.OfType<DataGridView>().Single();
            FWindow.Form.Invoke(new Action(() =>
            {
                DataGridViewColumn lColumn = lGrid.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == aField);
                lGrid.CurrentCell = lGrid[lColumn.Index, aRow];
                lGrid.BeginEdit(true);
                // The text goes into the editing control the way typing would put it there, not
                // into the cell's value.
                lGrid.EditingControl.Text = aText;
                // Enter is handed to ProcessDialogKey as a key press would be, so the edit is
                // committed through the grid's own path.
                typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lGrid, new object[] { Keys.Enter });
            }));
        }

        /// <summary>Clicks a cell of aGrid as a user does: the button pressed and let go over it.</summary>
        private void ClickCell(string aGrid, int aRow, string aField)
        {
            DataGridView lGrid = FWindow.Find<GridControl>(aGrid).Controls.OfType<DataGridView>().Single();
            DataGridViewColumn lColumn = FWindow.Get(() => lGrid.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == aField));
            // A window wide enough to show the whole row, as on a large screen.
            FWindow.Do(() => FWindow.Form.Width = 1800, () => lGrid.GetCellDisplayRectangle(lColumn.Index, aRow, false).Right < lGrid.Width);
            FWindow.Form.Invoke(new Action(() =>
            {
                System.Drawing.Rectangle lCell = lGrid.GetCellDisplayRectangle(lColumn.Index, aRow, false);
                // The click lands in the middle of the cell, in the grid's client coordinates.
                MouseEventArgs lClick = new MouseEventArgs(MouseButtons.Left, 1, lCell.X + lCell.Width / 2, lCell.Y + lCell.Height / 2, 0);
                // Down, click and up are raised in that order through Control's protected
                // handlers, as a real mouse press would raise them.
                foreach (string lEvent in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                    typeof(Control).GetMethod(lEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lGrid, new object[] { lClick });
            }));
        }

        [Fact]
        public void InspectFillsTheJobsSQLListWhenTheRunCompletes()
        {
            OpenProduction();
            FWindow.Answer = DialogResult.Yes;
            // The list is read right after the click, in the same call, and is already empty. It
            // fills again only when the run completes.
            Assert.Equal(0, FWindow.Get(() => { Field<BarItem>("btnInspect").PerformClick(); return SQLs.RowCount; }));
            FWindow.Do(() => { }, () => SQLs.RowCount == 3 && !Controller.IsAnyJobInProcessing);
            Assert.Equal("Complete", Status("Top selects"));
            // The click raises exactly one message, a warning.
            Assert.StartsWith("Warning", FWindow.Messages.Single());
        }

        [Fact]
        public void AbortLeavesTheJobAborted()
        {
            AddTonight();
            OpenProduction(2);
            // "Tonight" is due later, so once inspected it keeps running. An enabled Abort button
            // shows that the run has started.
            FWindow.Do(() => Jobs.FocusedRowHandle = Row("Tonight"), () => !Controller.IsAnyJobInProcessing);
            FWindow.Do(() => Field<BarItem>("btnInspect").PerformClick(), () => Field<BarItem>("btnInspectAbort").Enabled);
            Click("btnInspectAbort");
            FWindow.Do(() => { }, () => !Controller.IsAnyJobInProcessing && Status("Tonight") == "Aborted");
            // Clearing the group and selecting it again reloads the jobs, so the status checked
            // next is the stored one and not only the grid's.
            SelectGroup("", 0);
            SelectGroup(FWindow.Group.GroupID, 2);
            Assert.Equal("Aborted", Status("Tonight"));
            // Abort raises no message at all.
            Assert.Empty(FWindow.Messages);
        }

        [Fact]
        public void ClosingWhileAJobRunsIsRefused()
        {
            AddTonight();
            OpenProduction(2);
            FWindow.Do(() => Jobs.FocusedRowHandle = Row("Tonight"), () => !Controller.IsAnyJobInProcessing);
            FWindow.Do(() => Field<BarItem>("btnInspect").PerformClick(), () => Field<BarItem>("btnInspectAbort").Enabled);
            // Close is requested on the window's thread while "Tonight" still runs.
            FWindow.Form.Invoke(new Action(FWindow.Form.Close));
            Assert.True(FWindow.Get(() => FWindow.Form.Visible));
            Assert.StartsWith("Warning", FWindow.Messages.Single());
            // The job is aborted so that Dispose, which waits at most 20 seconds for the
            // controller to go idle, can close the window.
            Click("btnInspectAbort");
        }

        [Fact]
        public void DeleteRemovesTheRowAndTheStoredJob()
        {
            AddTonight();
            OpenProduction(2);
            FWindow.Answer = DialogResult.Yes;
            // Delete acts on the focused job, which is "Top selects" after OpenProduction. Once
            // confirmed, only "Tonight" is left in the grid and after the reload.
            Click("btnDelete");
            FWindow.Do(() => { }, () => Jobs.RowCount == 1 && !Controller.IsAnyJobInProcessing);
            SelectGroup("", 0);
            SelectGroup(FWindow.Group.GroupID, 1);
            Assert.Equal("Tonight", FWindow.Get(() => Jobs.GetRowCellValue(0, "InspectorName")));
            Assert.StartsWith("Warning", FWindow.Messages.Single());
        }

        [Fact]
        public void AUserCommentIsKeptWhenTheSQLListReloads()
        {
            OpenProduction();
            // The comment column starts hidden; the user shows it from the header's menu.
            FWindow.Form.Invoke(new Action(() => SQLs.Columns.ColumnByFieldName("USER COMMENTS").Visible = true));
            TypeIntoCell("grdSQLList", 0, "USER COMMENTS", "slow at month end");
            // The comment is typed into row 0. Leaving the group and opening it again reloads the
            // list, and row 0 must still carry the comment.
            SelectGroup("", 0);
            OpenProduction();
            Assert.Equal("slow at month end", FWindow.Get(() => SQLs.GetRowCellValue(0, "USER COMMENTS")));
            Assert.Empty(FWindow.Messages);
        }

        [Fact]
        public void FlushWithoutTheAlterSystemPrivilegeShowsTheErrorAndFlushesNothing()
        {
            // This group connects through a profile without the ALTER SYSTEM privilege, so the
            // flush must fail with Oracle's ORA-01031.
            JobGroup lReadOnly = (JobGroup)Controller.ProcessUIRequest(TInspectorUIAction.AddGroup, new JobGroup { GroupName = "Read only", ConnectionProfile = "INSPECTOR_RO@ORCL" });
            // RequestGroups reloads the group list so the new group shows, three groups in all.
            FWindow.Do(() => THost.RequestGroups(UI), () => Groups.Groups != null && Groups.Groups.Count == 3 && !Controller.IsAnyJobInProcessing);
            SelectGroup(lReadOnly.GroupID, 0);
            int lModules;
            // The SQL-area module count is read through the full-rights profile before and after
            // the flush, so an unchanged count shows that nothing was flushed.
            using (TInspDBAccessHelper lDatabase = new TInspDBAccessHelper("INSPECTOR@ORCL"))
                lModules = lDatabase.GetSQLAreaModules().Rows.Count;
            FWindow.Answer = DialogResult.Yes;
            Click("btnFlushSharedPool");
            Assert.StartsWith("Error: ORA-01031", FWindow.Messages.Single());
            using (TInspDBAccessHelper lDatabase = new TInspDBAccessHelper("INSPECTOR@ORCL"))
                Assert.Equal(lModules, lDatabase.GetSQLAreaModules().Rows.Count);
        }

        [Fact]
        public void InspectOnAnUndefinedConnectionProfileSaysSoAndRunsNothing()
        {
            // NOSUCH@ORCL is not defined, so Inspect must fail before any job starts. The
            // controller stays idle and "Tonight" keeps its status New.
            JobGroup lNowhere = (JobGroup)Controller.ProcessUIRequest(TInspectorUIAction.AddGroup, new JobGroup { GroupName = "Nowhere", ConnectionProfile = "NOSUCH@ORCL" });
            AddTonight(lNowhere);
            FWindow.Do(() => THost.RequestGroups(UI), () => Groups.Groups != null && Groups.Groups.Count == 3 && !Controller.IsAnyJobInProcessing);
            SelectGroup(lNowhere.GroupID, 1);
            // Row 0 is "Tonight", the only job of this group.
            FWindow.Do(() => Jobs.FocusedRowHandle = 0, () => !Controller.IsAnyJobInProcessing);
            Click("btnInspect");
            Assert.Equal("Error: The connection profile is not defined: NOSUCH@ORCL", FWindow.Messages.Single());
            Assert.False(Controller.IsAnyJobInProcessing);
            Assert.Equal("New", Status("Tonight"));
        }

        [Fact]
        public void CreateBMFScriptWritesTheFile()
        {
            OpenProduction();
            // A unique file under the temp path, deleted in finally whether or not the asserts
            // pass.
            string lFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                // The private save dialog's file name is set beforehand, so the script is written
                // to lFile.
                FWindow.Form.Invoke(new Action(() => Field<SaveFileDialog>("BMFSaveFileDialog").FileName = lFile));
                // The benchmark button opens a form of type DialogForm, and AnswerDialog accepts
                // it through its AcceptButton.
                AnswerDialog("DialogForm", f => f.AcceptButton.PerformClick(), () => Field<BarItem>("btnCreateBenchmark").PerformClick());
                FWindow.Do(() => { }, () => !Controller.IsAnyJobInProcessing);
                string lScript = File.ReadAllText(lFile);
                // The script names the job and its group's connection profile and holds the first
                // SQL's text.
                Assert.Contains("<BMFScript Job=\"Top selects\" ConnectionProfile=\"INSPECTOR@ORCL\">", lScript);
                Assert.Contains("SELECT o.order_id, o.order_total FROM orders o WHERE o.status = :b1 ORDER BY o.order_date", lScript);
                Assert.Empty(FWindow.Messages);
            }
            finally
            {
                File.Delete(lFile);
            }
        }

        [Fact]
        public void SendingToTheBatchOptimizerReachesTheQueueWithTheJobAndItsSQL()
        {
            OpenProduction();
            // The queue module's controller records each message it receives in Received, which
            // the test polls.
            TReceivingModule lQueue = (TReceivingModule)TWinBaseController.GetController(TMessageLocation.Queue);
            Click("btnSendToBatchOptimizer");
            FWindow.Do(() => { }, () => lQueue.Received.Count == 1);
            string lJob = lQueue.Received[0];
            Assert.StartsWith("OptimizeJobInQueue", lJob);
            // The job message carries the group ID, the job ID read from row 0 and the job's name.
            Assert.Contains("FromGroupID=\"" + FWindow.Group.GroupID + "\" FromJobID=\"" + FWindow.Get(() => Jobs.GetRowCellValue(0, "JobID")) + "\" Name=\"Top selects\"", lJob);
            Assert.Contains("ConnectionProfile: INSPECTOR@ORCL", lJob);

            // The focused SQL, from its text's toolbar.
            ToolStripSplitButton lOptimize = FWindow.Find<SQLTextEditorCtrl>("syeSQLTextEditor").Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripSplitButton>().Single();
            // PerformButtonClick presses the main part of the split button, not its drop-down.
            FWindow.Do(lOptimize.PerformButtonClick, () => lQueue.Received.Count == 2);
            Assert.StartsWith("OptimizeSQLInQueue", lQueue.Received[1]);
            Assert.Contains("SQLText: SELECT o.order_id, o.order_total FROM orders o WHERE o.status = :b1 ORDER BY o.order_date", lQueue.Received[1]);
            Assert.Contains("ConnectionProfile: INSPECTOR@ORCL", lQueue.Received[1]);
            Assert.Empty(FWindow.Messages);
        }

        [Fact]
        public void TheQueueAsksToOpenTheJobItWasHanded()
        {
            OpenProduction();
            TReceivingModule lQueue = (TReceivingModule)TWinBaseController.GetController(TMessageLocation.Queue);
            Click("btnSendToBatchOptimizer");
            // Sending also opens the queue module's window, and that window must be open before
            // the group is switched.
            FWindow.Do(() => { }, () => lQueue.Received.Count == 1 && Application.OpenForms.Cast<Form>().Any(f => f.Text == "Batch Optimizer (stand-in)"));
            // With "Empty" shown, the request below has to switch the group back by itself.
            SelectGroup(EmptyGroupID, 0);
            FWindow.Answer = DialogResult.Yes;
            // The window's single button makes the queue ask for the job it was handed. The wait
            // ends only when Production's job is focused and its three SQL are listed.
            FWindow.Do(() => Application.OpenForms.Cast<Form>().Single(f => f.Text == "Batch Optimizer (stand-in)").Controls.OfType<Button>().Single().PerformClick(),
                () => Jobs.RowCount == 1 && Jobs.FocusedRowHandle == 0 && SQLs.RowCount == 3 && !Controller.IsAnyJobInProcessing);
            Assert.Equal(FWindow.Group.GroupID, FWindow.Get(() => Groups.SelectedGroup.GroupID));
            Assert.StartsWith("Information", FWindow.Messages.Single());
        }

        [Fact]
        public void AModuleAsksToOpenASQL()
        {
            OpenProduction();
            // Row 2 is the third SQL by buffer gets. Focusing it fills the editor, and its text is
            // kept for the comparison after the reopen.
            string lJobID = FWindow.Get(() => Jobs.GetRowCellValue(0, "JobID").ToString());
            string lSQLID = FWindow.Get(() => SQLs.GetRowCellValue(2, "SQLID").ToString());
            string lText = FWindow.Get(() => { SQLs.FocusedRowHandle = 2; return FWindow.Find<SQLTextEditorCtrl>("syeSQLTextEditor").SQLText; });
            SelectGroup(EmptyGroupID, 0);
            FWindow.Answer = DialogResult.Yes;
            // The request names group, job and SQL by ID. The window has to switch groups, load
            // the job's SQL list and focus row 2 again.
            FWindow.Do(() => Controller.ProcessControllerRequest(WorkflowControllerCommandType.WFSObtainJobIDAndSQLIDWithLoginSchema,
                    new WFSOpenSQLInInsp { GroupID = FWindow.Group.GroupID, JobID = lJobID, SQLID = lSQLID }),
                () => SQLs.RowCount == 3 && !Controller.IsAnyJobInProcessing && SQLs.FocusedRowHandle == 2);
            Assert.Equal(lText, FWindow.Get(() => FWindow.Find<SQLTextEditorCtrl>("syeSQLTextEditor").SQLText));
            Assert.StartsWith("Information", FWindow.Messages.Single());
        }

        [Fact]
        public void AModuleAsksToOpenASQLOfAnotherJobOfTheGroupShown()
        {
            AddTonight();
            OpenProduction(2);
            string lJobID = FWindow.Get(() => Jobs.GetRowCellValue(Row("Top selects"), "JobID").ToString());
            string lSQLID = FWindow.Get(() => SQLs.GetRowCellValue(2, "SQLID").ToString());
            // "Tonight" has no SQL, so the request also has to change the focused job back to "Top
            // selects".
            FWindow.Do(() => Jobs.FocusedRowHandle = Row("Tonight"), () => SQLs.RowCount == 0 && !Controller.IsAnyJobInProcessing);
            FWindow.Do(() => Controller.ProcessControllerRequest(WorkflowControllerCommandType.WFSObtainJobIDAndSQLIDWithLoginSchema,
                    new WFSOpenSQLInInsp { GroupID = FWindow.Group.GroupID, JobID = lJobID, SQLID = lSQLID }),
                () => SQLs.RowCount == 3 && !Controller.IsAnyJobInProcessing);
            // The focused SQL is checked by its ID.
            Assert.Equal(lSQLID, FWindow.Get(() => SQLs.GetRowCellValue(SQLs.FocusedRowHandle, "SQLID").ToString()));
        }

        [Fact]
        public void TickingASecondJobsAutoSendBoxChangesThatJobOnly()
        {
            AddTonight();
            OpenProduction(2);
            // Both ticks are real clicks on the check cells of different jobs, and after the
            // reload each job must still be ticked.
            ClickCell("grdInspectJobs", Row("Tonight"), "AutoSendToOptimizer");
            ClickCell("grdInspectJobs", Row("Top selects"), "AutoSendToOptimizer");
            SelectGroup("", 0);
            SelectGroup(FWindow.Group.GroupID, 2);
            Assert.Equal(true, FWindow.Get(() => Jobs.GetRowCellValue(Row("Tonight"), "AutoSendToOptimizer")));
            Assert.Equal(true, FWindow.Get(() => Jobs.GetRowCellValue(Row("Top selects"), "AutoSendToOptimizer")));
        }

        [Fact]
        public void AfterASortAnotherJobsSQLListHoldsAllItsSQL()
        {
            AddTonight();
            OpenProduction(2);
            DataGridView lGrid = FWindow.Find<GridControl>("grdSQLList").Controls.OfType<DataGridView>().Single();
            // After a descending sort on EXECUTIONS, each of two switches back to "Top selects"
            // must list all three SQL again, and "Tonight" none.
            FWindow.Form.Invoke(new Action(() => lGrid.Sort(lGrid.Columns["EXECUTIONS"],
                System.ComponentModel.ListSortDirection.Descending)));
            for (int i = 0; i < 2; i++)
            {
                FWindow.Do(() => Jobs.FocusedRowHandle = Row("Tonight"), () => SQLs.RowCount == 0 && !Controller.IsAnyJobInProcessing);
                FWindow.Do(() => Jobs.FocusedRowHandle = Row("Top selects"), () => SQLs.RowCount == 3 && !Controller.IsAnyJobInProcessing);
            }
        }

        [Fact]
        public void EditingAJobsDescriptionKeepsIt()
        {
            OpenProduction();
            // The description goes in through the cell editor and must survive a reload of the
            // group.
            TypeIntoCell("grdInspectJobs", 0, "Description", "Busy hours");
            SelectGroup("", 0);
            SelectGroup(FWindow.Group.GroupID, 1);
            Assert.Equal("Busy hours", FWindow.Get(() => Jobs.GetRowCellValue(0, "Description")));
            Assert.Empty(FWindow.Messages);
        }
    }
}
