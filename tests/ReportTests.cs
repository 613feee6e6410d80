/*
 * Builds the inspected-SQL report two ways and exports each to text to check its content. One test
 * builds it directly from a hand-made SQL list and job; the other presses the main window's Report
 * button. In the direct test the report fetches each SQL's text and plan by raising
 * OnGetSQLDetailForReport, which the test answers from a dictionary keyed by SQL ID. The order of
 * lines in the text then shows each SQL's chosen column values before its text. The window test
 * answers the column selector with Cancel or OK and reads the preview's report through the preview
 * form's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.Oracle.Common;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>The report as the main window's Report button makes it (InspectorUI.10.cs): the job's SQL list,
    /// the chosen columns and filter, the job, its group; the SQL's details come through OnGetSQLDetailForReport.</summary>
    public class ReportTests
    {
        /// <summary>
        /// One SQL in the XML that InspSQL reads: its ID, unformatted text in CDATA, and a plan
        /// with a single statement line.
        /// </summary>
        private static string SQLXml(int aID, string aText)
        {
            return "<SQL>\n<SQLID>" + aID + "</SQLID>\n"
                + "<SQLText Formatted=\"False\"><![CDATA[" + aText + "]]></SQLText>\n"
                + "<SQLPlan PlanStatus=\"Available\"><![CDATA[<ExplainPlan><PlanElement id=\"0\" operation=\"SELECT STATEMENT\" cost=\"2\" /></ExplainPlan>]]></SQLPlan>\n</SQL>";
        }

        [Fact]
        public void TheReportOfAJobHoldsEachSQLsTextAndTheChosenColumnsValues()
        {
            Dictionary<string, string> lCollected = new Dictionary<string, string>
            {
                { "11", SQLXml(11, "SELECT ename FROM emp WHERE sal > :b1") },
                { "12", SQLXml(12, "SELECT dname FROM dept ORDER BY dname") }
            };
            DataTable lSQLList = new DataTable("SQLList");
            lSQLList.Columns.Add("COLLECTION ORDER", typeof(double));
            lSQLList.Columns.Add("SQLID", typeof(double));
            lSQLList.Columns.Add("EXECUTIONS", typeof(double));
            lSQLList.Columns.Add("BUFFER_GETS", typeof(double));
            lSQLList.Columns.Add("USER COMMENTS", typeof(string));
            // BUFFER_GETS is filled but not chosen below, so 3456 must appear nowhere in the text.
            lSQLList.Rows.Add(1.0, 11.0, 120.0, 3456.0, "slow at month end");
            lSQLList.Rows.Add(2.0, 12.0, 7.0, 98.0, "");
            InspJob lJob = new InspJob { JobID = "5", InspName = "Top selects", InspStatus = TInspJobStatus.Complete, InspType = TInspJobType.Snapshot, SQLInspected = 2 };
            List<JobGroup> lAsked = new List<JobGroup>();

            string lText;
            // The report gets the list, an empty filter, EXECUTIONS and USER COMMENTS as chosen
            // columns, the job, the group's name and the group ID "3".
            using (frmInspectedSQLReport lReport = new frmInspectedSQLReport(lSQLList, "", new List<string> { "EXECUTIONS", "USER COMMENTS" }, lJob, "Production", "3"))
            {
                lReport.OnGetSQLDetailForReport += aGroup =>
                {
                    lAsked.Add(aGroup);
                    JobSQLs lSQLs = new JobSQLs();
                    // The job sits under key 5, matching its JobID "5". Each SQL the report asks
                    // for is answered with its XML from lCollected.
                    foreach (JobSQL lSQL in ((InspJob)aGroup.Jobs.JobCollection[5]).SQLs.JobSQLCollection.Values)
                        lSQLs.AddJobSQL(new InspSQL(lCollected[lSQL.SQLID]));
                    return lSQLs;
                };
                // CreateDocument builds the pages, raising the event, and the export then writes
                // those pages as text.
                lReport.CreateDocument();
                using (MemoryStream lOut = new MemoryStream())
                {
                    lReport.ExportToText(lOut);
                    lText = Encoding.UTF8.GetString(lOut.ToArray());
                }
            }

            // The details of the job's two SQL were asked for once, in the job's group.
            Assert.Equal("3", Assert.Single(lAsked).GroupID);
            Assert.Contains("Production", lText);
            Assert.Contains("Top selects", lText);
            Assert.Contains("Filtered 2 of 2 SQL(s) shown", lText);
            // Each SQL with its chosen columns' values, then its text; the column not chosen is not shown.
            List<string> lLines = new List<string>(lText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
            int[] lAt = { lLines.IndexOf("120"), lLines.IndexOf("slow at month end"), lLines.IndexOf("SELECT ename FROM emp WHERE sal > :b1"),
                lLines.IndexOf("7"), lLines.IndexOf("SELECT dname FROM dept ORDER BY dname") };
            // IndexOf gives -1 for a missing line, and the rising chain from a non-negative first
            // index rejects that.
            Assert.True(lAt[0] >= 0 && lAt[0] < lAt[1] && lAt[1] < lAt[2] && lAt[2] < lAt[3] && lAt[3] < lAt[4], string.Join(",", lAt));
            // Both the grouped and the plain form of the unchosen value are ruled out.
            Assert.DoesNotContain("3,456", lText);
            Assert.DoesNotContain("3456", lText);
        }
    }

    /// <summary>The Report button of the main window (host/), as a user presses it, on the job "Top selects" that has
    /// collected three SQL (TMainWindow, MainWindowTests.cs).</summary>
    public class ReportFromTheMainWindowTests : IClassFixture<TMainWindow>
    {
        private readonly TMainWindow FWindow;

        public ReportFromTheMainWindowTests(TMainWindow aWindow)
        {
            FWindow = aWindow;
        }

        /// <summary>Presses Report, then aButton of the column selector; the report's text if a preview showed.</summary>
        private string Report(string aButton)
        {
            InspectorUI lUI = FWindow.Form.Controls.OfType<InspectorUI>().Single();
            BarButtonItem lReport = (BarButtonItem)typeof(InspectorUI).GetField("btnReport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lUI);
            // BeginInvoke, because the selector is modal and a blocking Invoke would not return
            // while it is open.
            FWindow.Form.BeginInvoke(new Action(lReport.PerformClick));
            Form lSelector = null;
            FWindow.Do(() => { }, () => (lSelector = Application.OpenForms.OfType<frmInspectorSQLReportColumnSelector>().FirstOrDefault()) != null);
            // The chosen button is pressed the same way, queued on the window's thread.
            FWindow.Form.BeginInvoke(new Action(((DevExpressSimpleButton)lSelector.Controls.Find(aButton, true).Single()).PerformClick));
            string lText = null;
            FWindow.Do(() => { }, () =>
            {
                // The preview is recognised by the report in its Tag. Its text is exported and the
                // preview closed within the same poll.
                Form lPreview = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Tag is frmInspectedSQLReport);
                if (lPreview != null)
                    using (MemoryStream lOut = new MemoryStream())
                    {
                        ((XtraReport)lPreview.Tag).ExportToText(lOut);
                        lText = Encoding.UTF8.GetString(lOut.ToArray());
                        lPreview.Close();
                    }
                // After OK the selector closes before the preview opens: wait for the preview's text.
                return (aButton != "btnOK" || lText != null) && Application.OpenForms.Count == 1;
            });
            // Null after Cancel, since no preview showed.
            return lText;
        }

        [Fact]
        public void ReportShowsTheJobsSQLWithTheirColumnsAndCancelShowsNothing()
        {
            GridView lJobs = FWindow.View("grdInspectJobs");
            ucCommonGroupList lGroups = FWindow.Find<ucCommonGroupList>("ucGroupListCtrl");
            // The shared window may still be loading its groups when this test starts.
            FWindow.Do(() => { }, () => lGroups.Groups != null && lGroups.Groups.Count == 2);
            FWindow.Do(() => lGroups.lkpGroupList.EditValue = FWindow.Group.GroupID, () => lJobs.RowCount == 1);
            FWindow.Do(() => lJobs.FocusedRowHandle = 0, () => FWindow.View("grdSQLList").RowCount == 3);

            // Cancel first, which leaves no preview, and then OK on the same job.
            Assert.Null(Report("btnCancel"));
            string lText = Report("btnOK");
            Assert.Contains("Top selects", lText);
            Assert.Contains("SELECT o.order_id, o.order_total FROM orders o WHERE o.status = :b1 ORDER BY o.order_date", lText);
            foreach (string lGets in new[] { "2,640,000", "250,000", "48,000" })
                Assert.Contains(lGets, lText);
            Assert.Contains("SQL 3 / 3", lText);
            Assert.Empty(FWindow.Messages);
        }
    }
}
