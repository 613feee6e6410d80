using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraScheduler;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;

using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.MessageBox;

using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Queue;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class InspectorUI : BaseUserControl
    {
        static string fileInspectorLayout = "InspectorLayout.xml";
        static string filebarManager = "InspectorJobBar.xml";
        static string fileGridJobList = "InspectorJobGrid.xml";
        static string fileGridSQLList = "InspectorSQLGrid.xml";
        /// <summary>
        /// Readonly, so this control always saves and loads its layouts under the same module.
        /// </summary>
        static readonly TOracleCommon.Layouts FCurrentModule = TOracleCommon.Layouts.TuneDynamicSQL;
        /// <summary>
        /// Row handle of the row the mouse last hovered in a grid; -1 means no row yet, so the
        /// first hover always counts as a change.
        /// </summary>
        static int PreMouseHoverRowHandler = -1;

        #region List of Job Processing
        /// <summary>
        /// Typed list of processing states, used to pass the progress of one job to the job list
        /// update delegate.
        /// </summary>
        private class TListOfJobProcessing : TListOfElement<TInspectorJobProcessing>
        {
            public TListOfJobProcessing() : base() { }
            public TListOfJobProcessing(params TInspectorJobProcessing[] aElement)
                : base(aElement) { }

        }
        #endregion

        #region Const, Enum and Method Declaration
        // this delegation is used for calling a proc without the proc's params
        private delegate void delegate_GeneralProc();
        // this delegation is used for calling a proc with one param (a object)
        private delegate void delegate_GeneralProc_WithParam(object aItem);
        // this delegation is used to set focus to row 0 if currently nothing is focused
        private delegate void delegate_GridView_FocusFirstRow(GridView aGridView);
        //this dalegate is to update jobs in job list grid/chart
        private delegate void delegate_JobListUI_Update(object aItem);
        //this dalegate is to update one job progress in job list grid/chart
        private delegate void delegate_JobListUI_UpdateJobProgress(object aItem, TListOfJobProcessing aJobProgress);
        //this dalegate is to update one sql progress in sql list grid
        private delegate void delegate_SQLListUI_Update(object aItem);



        /// <summary>
        /// Says which jobs a job list action applies to: all of them, the selected rows, or only
        /// the focused one.
        /// </summary>
        public enum TInspJobActionScope
        {
            All,
            Selected,
            Current
        };



        public enum TInspectorJobListAction
        {
            AddInspector,
            Inspect,
            InspectNow,
            Abort,
            Delete,
            Optimize,
            SendToUIA,
            SendToAIM,
            FlushSharedPool,
            Modify,
            CreateBMFScript,
            GetSQLs,
        }
        /// <summary>
        /// The numbers are set by hand and 6 is skipped, so do not renumber; anything that stores
        /// or compares these as integers depends on them. None is -1 so that it sorts below every
        /// real state.
        /// </summary>
        public enum TInspectorJobProcessing
        {
            None = -1,
            Adding = 0,
            Inspecting = 1,
            Aborting = 2,
            Deleting = 3,
            SendingToOptimize = 4,
            SendingToGlobalIndex = 5,
            FlushingSharedPool = 7,
            UpdatingInspector = 8,
            WaitingToInspect = 9,
            DeletingAllJob = 10,
            Modifying = 11,
            CreatingBMFScript = 12,
            //completed status
            InspectCompleted = 13,
            GettingSQLs = 14,
            ForceAborted = 15,
            Aborted = 16,
            CreatingBMFScriptCompleted = 17,
            SendingToOptimizeCompleted = 18,
            SendToUIAorAIMCompleted = 19
        };

        public enum TInspectorSQLAction
        {
            OptimizeSQLInSQLab,
            OptimizeSQLInQueue,
            OptimizeSQLInSQLabBaseline
        }
        #endregion

    }
}
