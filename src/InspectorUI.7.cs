/*
 * Turns the user's request to optimize SQL into a work object for the controller, and handles the
 * controller's callbacks while groups and jobs load. Action_OnSQL builds a WFSSQLinQueue or a
 * WFSSQLToLab from the selected group, the focused job and SQL rows, and the editor text. It lets
 * the user confirm the container, schema and connection, then passes the object to
 * ExecuteInController_Dispatcher. The ActionOnControllerReturn_* handlers, named by phase (Wait,
 * Updating, Completed, CannotBeRetrieved), fill ucGroupListCtrl or tblInspectorJob and clear the
 * FIsGettingGroups, FIsGettingJobs and FIsAddingJob flags. They marshal UI refresh onto the
 * control's thread with Invoke, calling InspectorUI_EnableUIComponent and then
 * InspectorUI_EnableProgressBar, and every handler returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;

using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Preferences;


namespace Quest.Tuning.Oracle.Inspector
{
    public partial class InspectorUI : BaseUserControl
    {        
        /// <summary>
        /// Optimize SQL which is in Inspector job
        /// </summary>
        void Action_OnSQL(TInspectorSQLAction aSQLAction)
        {
            // Both work objects are declared outside the switch, and the chosen case creates only
            // one of them.
            WFSSQLinQueue lOptimizer;
            WFSSQLToLab lLab;

            switch (aSQLAction)
            {
                // Optimize SQLs in SQL Optimization Queue
                case TInspectorSQLAction.OptimizeSQLInQueue:
                    lOptimizer = new WFSSQLinQueue();
                    lOptimizer.ConnectionProfile = ucGroupListCtrl.SelectedGroup.ConnectionProfile;
                    // The schema starts as the connection's current schema. A PARSING_SCHEMA_NAME
                    // value from the focused SQL row can replace it, and so can the user's choice
                    // in the prompt.
                    lOptimizer.SetSchema = TConnectionManager.GetCurrentSchema(lOptimizer.ConnectionProfile);
                    lOptimizer.FromModule = TBaseCommon.ProductModule.Inspector;
                    if (ucGroupListCtrl.SelectedGroup != null)
                        lOptimizer.PathOrOwner = ucGroupListCtrl.SelectedGroup.GroupName;


                    // Row-specific naming, schema and the connection prompt apply only when both
                    // grids focus a real data row. DevExpress uses negative handles for no row or
                    // for group rows, and in that case the group's profile and schema are kept
                    // with no prompt.
                    if (grdViewJobList.FocusedRowHandle >= 0 && grdViewSQLList.FocusedRowHandle >= 0)
                    {
                        DataRow lJobRow = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle);
                        DataRow lSQLRow = grdViewSQLList.GetDataRow(grdViewSQLList.FocusedRowHandle);
                        // Deleted rows are skipped because reading a field of a deleted DataRow
                        // throws DeletedRowInaccessibleException.
                        if (lJobRow != null && lJobRow.RowState != DataRowState.Deleted && lSQLRow != null && lSQLRow.RowState != DataRowState.Deleted)
                        {
                            // The object name fills the rcInspectorUI.CollectionOrder format with
                            // the job's inspector name and the SQL row's COLLECTION ORDER value,
                            // so job "J1" with order 3 gives that format filled with "J1" and "3".
                            lOptimizer.NameOfFileOrObject = string.Format(rcInspectorUI.CollectionOrder, lJobRow[InspectorName].ToString(), lSQLRow["COLLECTION ORDER"].ToString());
                            // The column is checked first because indexing a DataRow by a missing
                            // column name throws ArgumentException.
                            if (lSQLRow.Table.Columns.Contains("PARSING_SCHEMA_NAME"))
                                lOptimizer.SetSchema = lSQLRow["PARSING_SCHEMA_NAME"].ToString();
                            
                               
                            // update container and connection profile, after user prompt
                            

                            // handle connection database(s)
                            string lFromConn = lOptimizer.ConnectionProfile;
                            // These values are passed by ref to the prompt, which may replace
                            // them. Only the connection and schema are copied back to the
                            // optimizer.
                            string lFromSchema = lOptimizer.SetSchema;
                            string lFromContainer = FCurrentGroup.Container;

                            Dictionary<string, string> lUnqiueContainers;
                            Dictionary<string, List<string>> lUnqiueSchemas = null;


                            
                            // Gathers the distinct containers and schemas the SQL row refers to,
                            // which the prompt offers as choices.
                            GetUniqueContainersAndSchemasInSQL(lSQLRow, out lUnqiueContainers, out lUnqiueSchemas);

                            // A false result from the prompt abandons the whole action, so nothing
                            // is dispatched and the editor text is not read.
                            if (PromptContainerSchemaConnection(HasDifferentContainer(lSQLRow), lUnqiueContainers, lUnqiueSchemas, TMessageLocation.Queue, ref lFromContainer, ref lFromConn, ref lFromSchema))
                            {
                                lOptimizer.ConnectionProfile = lFromConn;
                                lOptimizer.SetSchema = lFromSchema;
                            }
                            else
                                return;
                            
                        }
                    }

                    // A selection counts only if it has non-whitespace text. A selection of just
                    // spaces falls back to the whole editor text, while a real selection is sent
                    // untrimmed.
                    if (syeSQLTextEditor.SelectedText.Trim() != string.Empty)
                    {
                        lOptimizer.SQLText = syeSQLTextEditor.SelectedText;
                    }
                    else
                    {
                        lOptimizer.SQLText = syeSQLTextEditor.SQLText;
                    }


                    // With no subscriber, the built optimizer object is simply discarded.
                    if (ExecuteInController_Dispatcher != null)
                        ExecuteInController_Dispatcher(TInspectorUIAction.OptimizeSQLInQueue, lOptimizer);

                    break;


                // Optimize SQLs in SQL Lab
                case TInspectorSQLAction.OptimizeSQLInSQLab:
                case TInspectorSQLAction.OptimizeSQLInSQLabBaseline:

                    // Any non-zero result from the profile check stops the Lab path before a work
                    // object is built. The queue path above makes no such check.
                    if (TDBAccessHelper.IsConnectionProfileValid(new string[] { ucGroupListCtrl.SelectedGroup.ConnectionProfile }, TBaseCommon.ProductModule.Inspector, false, false) != 0)
                        return;


                    lLab = new WFSSQLToLab();
                    lLab.ConnectionProfile = ucGroupListCtrl.SelectedGroup.ConnectionProfile;
                    lLab.SetSchema = TConnectionManager.GetCurrentSchema(lLab.ConnectionProfile);

                    if (grdViewJobList.FocusedRowHandle >= 0 && grdViewSQLList.FocusedRowHandle >= 0)
                    {
                        DataRow lJobRow = grdViewJobList.GetDataRow(grdViewJobList.FocusedRowHandle);
                        DataRow lSQLRow = grdViewSQLList.GetDataRow(grdViewSQLList.FocusedRowHandle);
                        if (lJobRow != null && lJobRow.RowState != DataRowState.Deleted && lSQLRow != null && lSQLRow.RowState != DataRowState.Deleted)
                        {
                            lLab.NameOfFileOrObject = string.Format(rcInspectorUI.CollectionOrder, lJobRow[InspectorName].ToString(), lSQLRow["COLLECTION ORDER"].ToString());
                            if (lSQLRow.Table.Columns.Contains("PARSING_SCHEMA_NAME"))
                                lLab.SetSchema = lSQLRow["PARSING_SCHEMA_NAME"].ToString();

                            // update container and connection profile, after user prompt


                            // handle connection database(s)
                            string lFromConn = lLab.ConnectionProfile;
                            string lFromSchema = lLab.SetSchema;
                            string lFromContainer = FCurrentGroup.Container;

                            Dictionary<string, string> lUnqiueContainers;
                            Dictionary<string, List<string>> lUnqiueSchemas = null;



                            GetUniqueContainersAndSchemasInSQL(lSQLRow, out lUnqiueContainers, out lUnqiueSchemas);

                            if (PromptContainerSchemaConnection(HasDifferentContainer(lSQLRow), lUnqiueContainers, lUnqiueSchemas, TMessageLocation.Lab, ref lFromContainer, ref lFromConn, ref lFromSchema))
                            {
                                lLab.ConnectionProfile = lFromConn;
                                lLab.SetSchema = lFromSchema;
                            }
                            else
                                return;

                        }
                    }

                    if (syeSQLTextEditor.SelectedText.Trim() != string.Empty)
                    {
                        lLab.SQLText = syeSQLTextEditor.SelectedText;
                    }
                    else
                    {
                        lLab.SQLText = syeSQLTextEditor.SQLText;
                    }


                    // The outer case guarantees aSQLAction is one of these two values, so Mode is
                    // always set here.
                    switch (aSQLAction)
                    {
                        case TInspectorSQLAction.OptimizeSQLInSQLab:
                            lLab.Mode = LabMode.InspAnalyze;
                            break;
                        case TInspectorSQLAction.OptimizeSQLInSQLabBaseline:
                            lLab.Mode = LabMode.InspBaseline;
                            break;
                    }

                    if (ExecuteInController_Dispatcher != null)
                    {
                        // Each SQL action maps to the UI action of the same name, so analyze and
                        // baseline reach the controller as separate actions sharing one
                        // WFSSQLToLab setup.
                        switch (aSQLAction)
                        {
                            case TInspectorSQLAction.OptimizeSQLInSQLab:
                                ExecuteInController_Dispatcher(TInspectorUIAction.OptimizeSQLInSQLab, lLab);
                                break;
                            case TInspectorSQLAction.OptimizeSQLInSQLabBaseline:
                                ExecuteInController_Dispatcher(TInspectorUIAction.OptimizeSQLInSQLabBaseline, lLab);
                                break;
                        }
                    }

                    break;


                default:
                    // Any other action value is reported through the error handler and nothing is
                    // dispatched.
                    TWinErrHandler.SetExceptionMessage("InspectorUI", "Action_OnSQL", "Inspector", rcInspectorUI.InvalidSQLActionType, true, rcInspectorUI.NoCallstackForInternalException);
                    break;
            }
        }

        #region Controller posted tasks
        #region Task - Get groups       
        object ActionOnControllerReturn_GetGroups_Wait()
        {
            try
            {
                // Clearing Groups marks the start of a load, so the first Updating batch replaces
                // the list instead of appending to it.
                ucGroupListCtrl.Groups = null;

                // Invoke needs the control's window handle and throws InvalidOperationException
                // without one. The guard skips the refresh until the handle exists, and Invoke
                // blocks until the UI thread has run the delegate.
                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }        
        object ActionOnControllerReturn_GetGroups_Updating(object aGroups )
        {
            try
            {
                // The first batch after Wait assigns the collection, and each later batch is
                // appended through AddGroups.
                if (ucGroupListCtrl.Groups == null)
                    ucGroupListCtrl.Groups = (JobGroups)aGroups;
                else
                    ucGroupListCtrl.AddGroups((JobGroups)aGroups);

                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
        object ActionOnControllerReturn_GetGroups_Completed()
        {
            try
            {
                FIsGettingGroups = false;

                // When no batch arrived, an empty JobGroups is assigned, so the group list is
                // never left null once loading completes.
                if (ucGroupListCtrl.Groups == null)
                {
                    JobGroups lGroups = new JobGroups();
                    ucGroupListCtrl.Groups = lGroups;
                }
                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
        object ActionOnControllerReturn_GetGroups_CannotBeRetrieved(object aErrorObj)
        {
            try
            {
                FIsGettingGroups = false;

                // On failure, any jobs already loaded get the first row focused. The grid's own
                // handle is checked because the call is marshaled through the grid.
                if (tblInspectorJob.Rows.Count != 0 && grdInspectJobs.IsHandleCreated)
                {
                    grdInspectJobs.Invoke(new delegate_GridView_FocusFirstRow(GridView_FocusFirstRow), new object[] { grdViewJobList });
                }

                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }

            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
      
        /// <summary>
        /// Only refreshes the enabled state and the progress bar. Unlike the other handlers it has
        /// no IsHandleCreated check, and any exception from Invoke falls into the catch and is
        /// shown.
        /// </summary>
        object JustEndisable()
        {
            try
            {
             
                Invoke((MethodInvoker)delegate
                {
                    InspectorUI_EnableUIComponent();
                    InspectorUI_EnableProgressBar();
                });
               
                 
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
 
        #endregion

        #region Task - Add jobs
        object ActionOnControllerReturn_AddJobs_Updating(object aJobs)
        {
            // tempJob keeps the last job from the loop so that row can be focused once the batch
            // is loaded.
            Jobs tempJobs = (Jobs)aJobs;
            InspJob tempJob = null;

            if (IsHandleCreated)
            {
                Invoke((MethodInvoker)delegate
                {
                    try
                    {
                        // BeginLoadData turns off notifications, index upkeep and constraint
                        // checks while the batch is added. EndLoadData turns them back on and
                        // throws ConstraintException if the added rows break a constraint.
                        tblInspectorJob.BeginLoadData();

                        // The enumeration order of the collection's keys decides which job comes
                        // last and gets focus.
                        foreach (int lTempJobObjNumber in tempJobs.JobCollection.Keys)
                        {
                            tempJob = (InspJob)tempJobs.JobCollection[lTempJobObjNumber];
                            InspectorDT_AddJob(tempJob);
                        }

                        tblInspectorJob.EndLoadData();

                        // An empty batch leaves tempJob null, so focus is left unchanged.
                        if (tempJob != null)
                            JobList_SetActiveRow(tempJob);

                        InspectorUI_EnableUIComponent();
                        InspectorUI_EnableProgressBar();

                    }
                    catch (Exception lEx)
                    {
                        ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
                    }
                });
            }

            return null;
        }       
        object ActionOnControllerReturn_AddJobs_Completed(object aGroup)
        {
            try
            {
                // Clearing the flag before the refresh lets InspectorUI_EnableUIComponent see that
                // adding has finished.
                FIsAddingJob = false;

                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
        #endregion

        #region Task - Get jobs
        object ActionOnControllerReturn_GetJobs_Wait()
        {
            try
            {
                // The flag is set on the calling thread before the clear is marshaled, so the
                // refresh below already sees a load in progress.
                FIsGettingJobs = true;

                // Clears the job table and the job list, SQL list and SQL details sections in one
                // UI-thread call, so an old job's SQL never shows beside the new list. This Invoke
                // has no handle check.
                Invoke((MethodInvoker)delegate
                {                    
                    InspectorDT_ClearJob();
                    JobListUI_Clear();
                    SQLListUI_Clear();
                    SQLDetailsUI_Clear();

                    InspectorUI_EnableUIComponent();
                    InspectorUI_EnableProgressBar();
                });

              
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
        object ActionOnControllerReturn_GetJobs_Updating(object aJobs)
        {
            Jobs tempJobs = (Jobs)aJobs;

            if (IsHandleCreated)
            {
                Invoke((MethodInvoker)delegate
                {
                    // This batch loop has no try/catch, unlike the Add jobs handler, so an
                    // exception inside the delegate comes back through Invoke to the caller.
                    tblInspectorJob.BeginLoadData();

                    foreach (int lTempJobObjNumber in tempJobs.JobCollection.Keys)
                    {
                        InspectorDT_AddJob((InspJob)tempJobs.JobCollection[lTempJobObjNumber]);
                    }

                    tblInspectorJob.EndLoadData();

                    // Focus moves back to the first row after every batch, so focus stays at the
                    // top of the list throughout loading.
                    if (grdViewJobList != null && grdViewJobList.RowCount > 0)
                        grdViewJobList.FocusedRowHandle = 0;

                    InspectorUI_EnableUIComponent();
                    InspectorUI_EnableProgressBar();
                });
            }

            return null;
        }
        object ActionOnControllerReturn_GetJobs_Completed(object aGroup)
        {
            try
            {
                // The group's CommandTime links this completion to the request recorded in
                // FActionTime. If RemoveAction returns false, the handler returns at once without
                // clearing FIsGettingJobs or refreshing the UI.
                if (!FActionTime.RemoveAction(TInspectorUIAction.GetGroupJobs, ((JobGroup)aGroup).CommandTime))
                    return null;

                FIsGettingJobs = false;

                if (IsHandleCreated)
                {
                    // Sorting runs before the enable refresh, so the UI state is computed against
                    // the sorted view.
                    Invoke(new delegate_GeneralProc(SortJobView));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }


        /// <summary>
        /// An empty BeginSort/EndSort pair makes the grid re-apply its current sort settings to the
        /// rows loaded in batches, without changing the sort columns.
        /// </summary>
        private void SortJobView()
        {
           

            grdViewJobList.BeginSort();
            grdViewJobList.EndSort();
        }


        object ActionOnControllerReturn_GetJobs_CannotBeRetrieved(object aErrorObj)
        {
            try
            {
                // Mirrors the group failure handler: clears the flag, focuses the first job if
                // there is one, then refreshes.
                FIsGettingJobs = false;

                if (tblInspectorJob.Rows.Count != 0 && grdInspectJobs.IsHandleCreated)
                {
                    grdInspectJobs.Invoke(new delegate_GridView_FocusFirstRow(GridView_FocusFirstRow), new object[] { grdViewJobList });
                }

                if (IsHandleCreated)
                {
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }            
            catch (Exception lEx)
            {
                ShowMessage.Error(lEx.Message, MessageBoxButtons.OK);
            }

            return null;
        }
        #endregion
        #endregion

        #region Task - Add single job
        object ActionOnControllerReturn_JobInserted(object aAddedJob)
        {
            if (IsHandleCreated)
            {
                Invoke((MethodInvoker)delegate
                {
                    // The job is added to JobList and to the data table, then to JobCollection
                    // keyed by its JobID as an int if AddJob did not already put it there. A
                    // non-numeric JobID makes Convert.ToInt32 throw FormatException, and an
                    // existing key makes Add throw ArgumentException.
                    JobList.AddJob((InspJob)aAddedJob);
                    InspectorDT_AddJob(aAddedJob);
                    if (!JobList.JobCollection.ContainsValue((InspJob)aAddedJob))
                        JobList.JobCollection.Add(Convert.ToInt32(((InspJob)aAddedJob).JobID), (InspJob)aAddedJob);

                    // Focuses the new job's row so the user sees what was just added.
                    JobList_SetActiveRow(aAddedJob);

                    InspectorUI_EnableUIComponent();
                    InspectorUI_EnableProgressBar();
                });
            }
            // The flag is cleared on the calling thread after Invoke returns, and also when the
            // handle does not exist and nothing was shown.
            FIsAddingJob = false;
            return null;
        }
        #endregion
    }
}
