/*
 * Drives frmAddInspectorWizard as a modal dialog. Run shows the wizard and applies the test's
 * input from the Shown handler. It then clicks Finish, and clicks Cancel if the wizard stayed
 * open. Message boxes sent through ShowMessage.OnShow are recorded in FMessages and answered OK
 * instead of being shown. Pages are found by control name anywhere in the form, and their private
 * event handlers are invoked by reflection. The tests check jobs built from the pages, typed
 * values, Cancel, and refusals that show exactly one message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>
    /// The add-job wizard opened as InspectorUI's Add Job opens it, on the database stand-in: the user's input on
    /// the pages, then Finish; OK hands back NewInspectorJob and ActivateByUser.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// These are control names of the wizard's pages. Find and Handle look them up in the whole
        /// control tree, so renaming a page control breaks these tests.
        /// </summary>
        private const string SnapshotGeneral = "ucAddInspectorWizardGeneralInformationCtrl";
        private const string SnapshotCriteria = "ucAddInspectorWizardSnapshotCollectingCriteria";
        private const string SnapshotFilter = "ucAddInspectorWizardSnapshotSQLFilter";
        private const string SnapshotTime = "ucAddInspectorWizardSnapshotCollectionTime";
        private const string Statistics = "ucAddInspectorWizardDisplayColumn";
        private const string MonitorSessions = "ucAddInspectorWizardMonitorSessionCriteria";
        private const string MonitorTime = "ucAddInspectorWizardMonitorCollectionTime";

        /// <summary>
        /// Each test instance has its own list, and it collects every message text the wizard
        /// shows.
        /// </summary>
        private readonly List<string> FMessages = new List<string>();

        public WizardTests()
        {
            // The hook is static, so Dispose sets it back to null and no hook outlives its test
            // instance.
            ShowMessage.OnShow = (aKind, aText) => { FMessages.Add(aText); return DialogResult.OK; };
        }

        public void Dispose()
        {
            ShowMessage.OnShow = null;
        }

        /// <summary>
        /// Job and ActivateByUser are filled in only when the dialog ends with OK.
        /// </summary>
        private class TOutcome
        {
            public DialogResult Result;
            public bool StayedOpen;
            public InspJob Job;
            public bool ActivateByUser;
        }

        /// <summary>Shows the wizard, lets aUser fill it, clicks Finish, and Cancel if the wizard stayed open.</summary>
        private static TOutcome Run(Action<frmAddInspectorWizard> aUser)
        {
            TOutcome lOutcome = new TOutcome();
            using (frmAddInspectorWizard lWizard = new frmAddInspectorWizard("INSPECTOR@ORCL"))
            {
                // Shown fires inside ShowDialog once the form is visible. All input and clicks
                // therefore happen while the wizard is modal, before ShowDialog returns.
                lWizard.Shown += (s, e) =>
                {
                    aUser(lWizard);
                    lWizard.ucWizardCommonBtnControl1.btnFinish.PerformClick();
                    // If DialogResult is still None after Finish, the wizard refused the input.
                    // Cancel then closes it, so ShowDialog returns Cancel instead of blocking.
                    lOutcome.StayedOpen = lWizard.DialogResult == DialogResult.None;
                    if (lOutcome.StayedOpen)
                        lWizard.ucWizardCommonBtnControl1.btnCancel.PerformClick();
                };
                lOutcome.Result = lWizard.ShowDialog();
                if (lOutcome.Result == DialogResult.OK)
                {
                    // These are read inside the using block, before the form is disposed.
                    lOutcome.Job = lWizard.NewInspectorJob;
                    lOutcome.ActivateByUser = lWizard.ActivateByUser;
                }
            }
            return lOutcome;
        }

        private static T Find<T>(Control aWizard, string aPage, string aName) where T : Control
        {
            // The page is found first, and then the control within it. Pages can reuse control
            // names, so the search stays inside the page. If no match is found, indexing [0]
            // throws.
            return (T)aWizard.Controls.Find(aPage, true)[0].Controls.Find(aName, true)[0];
        }

        // What the user's drop-down, click or key on a page runs.
        private static void Handle(Control aWizard, string aPage, string aHandler, EventArgs aArgs)
        {
            Control lPage = aWizard.Controls.Find(aPage, true)[0];
            // The handler is called with the page as sender, like a real event. If the handler
            // name is wrong, GetMethod returns null and Invoke fails.
            lPage.GetType().GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lPage, new object[] { lPage, aArgs });
        }

        private static void Name(frmAddInspectorWizard aWizard, string aName)
        {
            Find<TextEdit>(aWizard, SnapshotGeneral, "edtInspectorName").Text = aName;
        }

        private static void Kind(frmAddInspectorWizard aWizard, int aIndex)
        {
            // In these tests, index 1 gives a monitor job; leaving the default gives a snapshot.
            Find<DevExpressRadioGroup>(aWizard, SnapshotGeneral, "radInspectorType").SelectedIndex = aIndex;
        }

        [Fact]
        public void SnapshotJobFromThePages()
        {
            string[] lSchemas = null;
            TOutcome lOutcome = Run(w =>
            {
                Name(w, "Top SQL");
                Find<SpinEdit>(w, SnapshotCriteria, "edtNoOfRecordSpin").Value = 20;
                // The lookup holds localized display text, while the job stores the raw column
                // name "EXECUTIONS".
                Find<DevExpressLookUpEdit>(w, SnapshotCriteria, "lkpFirstBy").EditValue = LocalizeColumn.ToDisplay("EXECUTIONS");
                // Index 0 becomes order "A" in the job.
                Find<DevExpressRadioGroup>(w, SnapshotCriteria, "radFirstByOrder").SelectedIndex = 0;
                // Index 1 collects only the ticked types. With nothing ticked, Finish refuses with
                // NoSQLTypeSelected.
                Find<DevExpressRadioGroup>(w, SnapshotFilter, "radSQLType").SelectedIndex = 1;
                Find<CheckEdit>(w, SnapshotFilter, "chkSelect").Checked = true;
                Find<CheckEdit>(w, SnapshotFilter, "chkUpdate").Checked = true;
                // The popup handler fills the schema list. The list includes a blank entry as well
                // as SCOTT.
                Handle(w, SnapshotFilter, "lkpSchemaName_QueryPopUp", new System.ComponentModel.CancelEventArgs());
                DevExpressLookUpEdit lSchema = Find<DevExpressLookUpEdit>(w, SnapshotFilter, "lkpSchemaName");
                lSchemas = ((DataTable)lSchema.Properties.DataSource).Rows.Cast<DataRow>().Select(r => r["SchemaName"].ToString()).ToArray();
                lSchema.EditValue = "SCOTT";
                DevExpressGridView lDisplayed = ((ucAddInspectorWizardDisplayColumn)w.Controls.Find(Statistics, true)[0]).gridViewDisplayColumn;
                for (int i = 0; i < lDisplayed.RowCount; i++)
                    if (lDisplayed.GetRowCellValue(i, "DisplayColumn").ToString() == LocalizeColumn.ToDisplay("SORTS"))
                        lDisplayed.FocusedRowHandle = i;
                // The SORTS row is focused first, so Remove drops that display column.
                Find<DevExpressSimpleButton>(w, Statistics, "btnRemove").PerformClick();
            });

            Assert.Empty(FMessages);
            Assert.Equal(DialogResult.OK, lOutcome.Result);
            Assert.Contains("", lSchemas);
            Assert.Contains("SCOTT", lSchemas);
            InspJob lJob = lOutcome.Job;
            Assert.Equal(TInspJobType.Snapshot, lJob.InspType);
            Assert.Equal("Top SQL", lJob.InspName);
            Assert.Equal(20, lJob.TopSQL);
            Assert.Equal(new[] { "EXECUTIONS" }, lJob.OrderByColName);
            Assert.Equal(new[] { "A" }, lJob.OrderByColOrder);
            Assert.Equal("SU", lJob.SQLType);
            Assert.Equal(0, lJob.AllSQL);
            Assert.Equal("SCOTT", lJob.ConnSchema);
            // Nothing is set on the collection-time page, and the job comes out with AdHocSnapshot
            // 1.
            Assert.Equal(1, lJob.AdHocSnapshot);
            Assert.False(lJob.ActivateByUser);
            Assert.False(lOutcome.ActivateByUser);
            Assert.DoesNotContain("SORTS", lJob.DisplayColName);
            Assert.Contains("EXECUTIONS", lJob.DisplayColName);
            // SQL_TEXT ends up last in the display columns although it was not picked on the page.
            Assert.Equal("SQL_TEXT", lJob.DisplayColName.Last());
            Assert.Equal(lJob.DisplayColName.Count, lJob.DisplayColType.Count);
        }

        [Fact]
        public void MonitorJobFromThePages()
        {
            bool lSessionPageShown = false;
            DateTime lStart = DateTime.MinValue;
            TOutcome lOutcome = Run(w =>
            {
                Kind(w, 1);
                w.OnClickMenuItem(2, true);
                // Once the monitor type is chosen, this shows the session criteria page and hides
                // the snapshot criteria page.
                lSessionPageShown = w.Controls.Find(MonitorSessions, true)[0].Visible && !w.Controls.Find(SnapshotCriteria, true)[0].Visible;
                Name(w, "Sessions");
                Find<DevExpressRadioGroup>(w, MonitorSessions, "radMonitorBy").SelectedIndex = 1;
                DevExpressGridView lSessions = Find<DevExpressGridControl>(w, MonitorSessions, "grdSessionID").MainView as DevExpressGridView;
                // Each matching row is selected on its own before the Space key handler runs. The
                // picks become "21,47" in the job.
                for (int i = 0; i < lSessions.RowCount; i++)
                    if (new[] { "21", "47" }.Contains(lSessions.GetRowCellValue(i, "SID").ToString()))
                    {
                        lSessions.ClearSelection();
                        lSessions.FocusedRowHandle = i;
                        lSessions.SelectRow(i);
                        Handle(w, MonitorSessions, "grdViewSID_KeyUp", new KeyEventArgs(Keys.Space));
                    }
                // A day picked in the calendar, then the end time.
                ((MonthCalendar)Find<DevExpress.XtraScheduler.DateNavigator>(w, MonitorTime, "calMonitorMonthCalendar").Controls[0]).SetDate(DateTime.Today.AddDays(1));
                // The start time is read after the day is picked, so it carries tomorrow's date.
                lStart = Find<TimeEdit>(w, MonitorTime, "edtStartTimeSpin").Time;
                Find<TimeEdit>(w, MonitorTime, "edtUnitTimeSpin").Time = lStart.AddMinutes(90);
                Find<SpinEdit>(w, MonitorTime, "edtInterval").Value = 5000;
            });

            Assert.Empty(FMessages);
            Assert.True(lSessionPageShown);
            Assert.Equal(DialogResult.OK, lOutcome.Result);
            InspJob lJob = lOutcome.Job;
            Assert.Equal(TInspJobType.Monitor, lJob.InspType);
            Assert.Equal("Sessions", lJob.InspName);
            Assert.Equal(1, lJob.BySessionID);
            Assert.Equal(0, lJob.WholeServer);
            Assert.Equal("21,47", lJob.SessionID);
            Assert.Equal(DateTime.Today.AddDays(1), lJob.StartAt.Date);
            Assert.Equal(lStart, lJob.StartAt);
            Assert.Equal(lStart.AddMinutes(90), lJob.EndAt);
            // Duration is in milliseconds: 90 × 60 × 1000 = 5,400,000.
            Assert.Equal(90 * 60 * 1000, lJob.Duration);
            Assert.Equal(5000, lJob.Interval);
            // None of these was set on the pages. A monitor job comes out with all five SQL types
            // and TopSQL -1.
            Assert.Equal("SIUDM", lJob.SQLType);
            Assert.Equal(-1, lJob.TopSQL);
            Assert.False(lJob.ActivateByUser);
            Assert.False(lOutcome.ActivateByUser);
        }

        [Fact]
        public void ATypedTopNIsTheJobsTopSQL()
        {
            TOutcome lOutcome = Run(w =>
            {
                Name(w, "Top five");
                // Setting Text rather than Value checks that a typed entry reaches the job.
                Find<SpinEdit>(w, SnapshotCriteria, "edtNoOfRecordSpin").Text = "5";
            });
            Assert.Equal(5, lOutcome.Job.TopSQL);
        }

        [Fact]
        public void ATypedDurationIsTheMonitorJobsDuration()
        {
            TOutcome lOutcome = Run(w =>
            {
                Kind(w, 1);
                Name(w, "Busy hour");
                // Index 1 switches to a duration. "01:30" becomes 5,400,000 ms, and EndAt is
                // StartAt plus 90 minutes.
                Find<DevExpressRadioGroup>(w, MonitorTime, "radUnit").SelectedIndex = 1;
                Find<TimeEdit>(w, MonitorTime, "edtUnitDurationSpin").Text = "01:30";
            });
            Assert.Equal(90 * 60 * 1000, lOutcome.Job.Duration);
            Assert.Equal(lOutcome.Job.StartAt.AddMinutes(90), lOutcome.Job.EndAt);
        }

        [Fact]
        public void DigitsTypedOverTheEndTimesHoursAndMinutesAreTheMonitorJobsEnd()
        {
            TOutcome lOutcome = Run(w =>
            {
                Kind(w, 1);
                Name(w, "Till a quarter to midnight");
                // This is the editor's inner TextBox. Putting the caret at 0 makes the typed
                // digits fill hours and then minutes.
                TextBox lBox = Find<TimeEdit>(w, MonitorTime, "edtUnitTimeSpin").Controls[0].Controls.OfType<TextBox>().Single();
                lBox.Select(0, 0);
                // The keys as the keyboard's WM_CHAR messages reach the editor; a letter changes nothing.
                MethodInfo lWndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (char lKey in "23x45")
                    lWndProc.Invoke(lBox, new object[] { Message.Create(lBox.Handle, 0x0102, (IntPtr)lKey, IntPtr.Zero) });
            });
            // "23" fills the hours, the "x" is dropped, and "45" fills the minutes.
            Assert.Equal("23:45", lOutcome.Job.EndAt.ToString("HH:mm"));
        }

        [Fact]
        public void CancelGivesNoJob()
        {
            using (frmAddInspectorWizard lWizard = new frmAddInspectorWizard("INSPECTOR@ORCL"))
            {
                // Cancel is clicked as soon as the wizard shows, with no input given.
                lWizard.Shown += (s, e) => lWizard.ucWizardCommonBtnControl1.btnCancel.PerformClick();
                Assert.Equal(DialogResult.Cancel, lWizard.ShowDialog());
            }
        }

        /// <summary>
        /// Each case gives a label, the one message Finish must show, and the input that leads to
        /// it.
        /// </summary>
        public static IEnumerable<object[]> Refusals()
        {
            yield return new object[] { "blank name", rcInspectorUI.EnterTheJobNameBeforeClickingFinish, (Action<frmAddInspectorWizard>)(w => Name(w, "  ")) };
            yield return new object[] { "no SQL type", rcInspectorUI.NoSQLTypeSelected, (Action<frmAddInspectorWizard>)(w =>
            {
                Name(w, "Job");
                Find<DevExpressRadioGroup>(w, SnapshotFilter, "radSQLType").SelectedIndex = 1;
            }) };
            yield return new object[] { "top N without order", rcInspectorUI.RunTimeStatisticsShouldHaveColumnSToBeSelectedForTopNRecordsAndTopNOfTheRecords, (Action<frmAddInspectorWizard>)(w =>
            {
                Name(w, "Job");
                // An empty lookup leaves top N with no ordering column.
                Find<DevExpressLookUpEdit>(w, SnapshotCriteria, "lkpFirstBy").EditValue = "";
            }) };
            yield return new object[] { "SID without SID", rcInspectorUI.SessionIDShouldBeSelectedForMonitoringTheInspectSGAJobBySessionIDSID, (Action<frmAddInspectorWizard>)(w =>
            {
                Kind(w, 1);
                Name(w, "Job");
                Find<DevExpressRadioGroup>(w, MonitorSessions, "radMonitorBy").SelectedIndex = 1;
            }) };
            yield return new object[] { "SID with end past", rcInspectorUI.TheSelectedInspectTimeIsPassed, (Action<frmAddInspectorWizard>)(w =>
            {
                Kind(w, 1);
                Name(w, "Job");
                Find<DevExpressRadioGroup>(w, MonitorSessions, "radMonitorBy").SelectedIndex = 1;
                DevExpressGridView lSessions = Find<DevExpressGridControl>(w, MonitorSessions, "grdSessionID").MainView as DevExpressGridView;
                lSessions.FocusedRowHandle = 0;
                lSessions.SelectRow(0);
                Handle(w, MonitorSessions, "grdViewSID_KeyUp", new KeyEventArgs(Keys.Space));
                // A start ten minutes in the past is refused even after a session has been picked.
                Find<TimeEdit>(w, MonitorTime, "edtStartTimeSpin").Time = DateTime.Now.AddMinutes(-10);
            }) };
            yield return new object[] { "time past", rcInspectorUI.TheSelectedInspectTimeIsPassed, (Action<frmAddInspectorWizard>)(w =>
            {
                Name(w, "Job");
                // With the third option, the time in the time edit is compared with now.
                Find<DevExpressRadioGroup>(w, SnapshotTime, "radAdHoc").SelectedIndex = 2;
                Find<TimeEdit>(w, SnapshotTime, "edtTimeEdit").Time = DateTime.Now.AddMinutes(-5);
            }) };
        }

        [Theory]
        [MemberData(nameof(Refusals))]
        public void FinishRefusesAndStaysOpen(string aCase, string aMessage, Action<frmAddInspectorWizard> aUser)
        {
            TOutcome lOutcome = Run(aUser);
            Assert.True(lOutcome.StayedOpen, aCase);
            Assert.Equal(DialogResult.Cancel, lOutcome.Result);
            // Exactly one message is shown, and it is the expected one.
            Assert.Equal(new[] { aMessage }, FMessages);
        }
    }
}
