/*
 * Builds the SQL list grid and the SQL detail pane (SQL text editor and explain plan control) of
 * the inspector, and asks the controller for a job's SQL list or one SQL's detail.
 * GetSQLListFromController_Dispatcher reads the focused job and sends a GetJobSQLs request through
 * the dispatcher. GetSQLDetailFromController makes a direct GetSQLDetail call, stores the result
 * in SQLDetail and renders it through SQLDetailsUI_Details. The prevGotDetail group, job and SQL
 * IDs remember the last detail fetched, and SQLDetailsUI_Clear resets them. UI work goes through
 * Invoke once a control's handle exists, and most methods catch exceptions and show their message
 * in a box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.MessageBox;

namespace Quest.Tuning.Oracle.Inspector
{
	public partial class InspectorUI : Quest.Tuning.Common.BaseUserControl
	{
		#region User Interface (DB Module)
		/// <summary>
		/// Runs only when InspectorDataSet has at least one table. One grid column is added per
		/// column of tblSQLList, with Name and FieldName kept as the raw column name so later
		/// lookups such as Columns["SQLID"] match the data. A second pass then runs over every
		/// column in the view, so it also covers columns added before this call.
		/// </summary>
		void SQLListUI_Property()
		{
			try
			{
				if (InspectorDataSet.Tables.Count > 0)
				{
					if (tblSQLList != null)
					{
						grdViewSQLList.GridControl = grdSQLList;
						grdViewSQLList.Name = "grdViewSQLList";
						grdViewSQLList.OptionsSelection.EnableAppearanceFocusedCell = false;
						grdViewSQLList.OptionsView.ColumnAutoWidth = false;
						grdViewSQLList.OptionsView.ShowGroupPanel = false;
						grdViewSQLList.PreviewFieldName = "colComments";
						grdViewSQLList.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(grdViewSQLList_CustomColumnDisplayText);
						grdViewSQLList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(grdViewSQLList_FocusedRowChanged);
						grdViewSQLList.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(grdViewSQLList_ShowGridMenu);
						grdViewSQLList.MouseMove += new System.Windows.Forms.MouseEventHandler(grdViewSQLList_MouseMove);

						// Every column except "USER COMMENTS" is created read-only and not
						// editable.
						foreach (DataColumn aColumn in tblSQLList.Columns)
						{
							GridColumn gridColumn = new GridColumn();
							gridColumn.Name = aColumn.ColumnName;
							gridColumn.FieldName = aColumn.ColumnName;
							// Only the caption is localized; the tooltip set below shows the raw
							// name.
							gridColumn.Caption = LocalizeColumn.ToDisplay(aColumn.ColumnName);

							if (aColumn.ColumnName != "USER COMMENTS")
							{
								gridColumn.OptionsColumn.AllowEdit = false;
								gridColumn.OptionsColumn.ReadOnly = true;
							}
							else
							{
								gridColumn.OptionsColumn.AllowEdit = true;
								gridColumn.OptionsColumn.ReadOnly = false;
							}

							grdViewSQLList.Columns.Add(gridColumn);
						}
					}

					// Each column is made read-only and visible, then SQLID is hidden both from
					// the grid and from the customization form, so the user cannot show it again.
					for (int idx = 0; idx < grdViewSQLList.Columns.Count; idx ++)
					{
						grdViewSQLList.Columns[idx].ToolTip = grdViewSQLList.Columns[idx].Name;
						grdViewSQLList.Columns[idx].OptionsColumn.ReadOnly = true;
						grdViewSQLList.Columns[idx].Visible = true;

						if (grdViewSQLList.Columns[idx].Name == "SQLID")
						{
							grdViewSQLList.Columns[idx].Visible = false;
							grdViewSQLList.Columns[idx].OptionsColumn.ShowInCustomizationForm = false;
						}
					}
					// This runs after the pass above, so any column settings it makes take effect
					// last.
					SQLListUI_SetSQLListUserCommentGridColumnProperty();
					// The view is attached as MainView only after its columns exist, and
					// RefreshData then re-reads the rows.
					grdSQLList.MainView = grdViewSQLList;
					grdSQLList.MainView.RefreshData();
					grdSQLList.Refresh();
				}
			}
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Renders the current SQLDetail into the text editor and the plan control. It clears the
		/// pane first, and if SQLDetail is null nothing more is shown. A PlanStatus not named in
		/// the switch leaves the plan control as cleared.
		/// </summary>
		void SQLDetailsUI_Details()
		{
			Quest.Tuning.Common.DebugLog.TLogMessage.SendLog(Quest.Tuning.Common.Business.DebugLog.LogCategory.INSPECTOR, "SQLDetailsUI_Details");
            // A single PlanElement with id 0 whose error_h attribute holds a message, so the plan
            // control shows text instead of a plan. For example, a message "M" yields
            // <ExplainPlan><PlanElement id="0" error_h="M"/></ExplainPlan>.
            const string XmlNoPlan = @"<ExplainPlan><PlanElement id=""0"" error_h=""{0}""/></ExplainPlan>";

            try
			{
				SQLDetailsUI_Clear();

				if (SQLDetail != null)
				{
					// Once the editor has a handle, the text is set through Invoke on the editor's
					// thread; before that it is set directly.
					if (syeSQLTextEditor.IsHandleCreated)
					{
						syeSQLTextEditor.Invoke(new delegate_GeneralProc_WithParam(SetSQLTextEditorText_syeSQLTextEditor), new Object[] { SQLDetail.SQLText });
					}
					else
					{
						SetSQLTextEditorText_syeSQLTextEditor(SQLDetail.SQLText);
					}
					// Text not marked as formatted wraps at token boundaries; formatted text keeps
					// its own line breaks with no wrapping.
					if (SQLDetail.Formatted != TInspSQLTextFormatted.True)
					{
						syeSQLTextEditor.syeSQLText.WordWrap = ActiproSoftware.SyntaxEditor.WordWrapType.Token;
					}
					else
					{ 
						syeSQLTextEditor.syeSQLText.WordWrap = ActiproSoftware.SyntaxEditor.WordWrapType.None;
					}

                    // Reset so a message from the previously shown SQL does not carry over; an
                    // available plan with DBMSXPlan text leaves it empty.
                    ucExplainPlan1.CustomNoDBMSXPlanMsg = string.Empty;

                    switch (SQLDetail.PlanStatus)
					{
						case TInspExecutionPlanStatus.Available:
							ucExplainPlan1.Xml = SQLDetail.SQLPlan;
                            ucExplainPlan1.ActualDBMSXPlan = SQLDetail.DBMSXPlan;

                            // The plan XML is still shown, but the DBMSXPlan panel gets a custom
                            // message and is refreshed.
                            if (String.IsNullOrEmpty(SQLDetail.DBMSXPlan))
                            {
                                ucExplainPlan1.CustomNoDBMSXPlanMsg = rcInspectorUI.TInspExecutionPlanStatus_Custom;
                                ucExplainPlan1.RefreshPlanPanel();
                            }
                            break;
						case TInspExecutionPlanStatus.NotFound:
							// The NotFound, OnlyForOracle9i and Unavailable cases each put their
							// resource message both into the XML template and into the custom
							// DBMSXPlan message.
							string slExplain = rcInspectorUI.TInspExecutionPlanStatus_NotFound;
							slExplain = String.Format(XmlNoPlan, slExplain);
							ucExplainPlan1.Xml = slExplain;
                            ucExplainPlan1.CustomNoDBMSXPlanMsg = rcInspectorUI.TInspExecutionPlanStatus_NotFound;
							ucExplainPlan1.RefreshPlanPanel();
                            break;
						case TInspExecutionPlanStatus.OnlyForOracle9i:
							slExplain = rcInspectorUI.TInspExecutionPlanStatus_OnlyForOracle9i;
							slExplain = String.Format(XmlNoPlan, slExplain);
							ucExplainPlan1.Xml = slExplain;
                            ucExplainPlan1.CustomNoDBMSXPlanMsg = rcInspectorUI.TInspExecutionPlanStatus_OnlyForOracle9i;
                            ucExplainPlan1.RefreshPlanPanel();
                            break;
						case TInspExecutionPlanStatus.Unavailable:
							slExplain = rcInspectorUI.TInspExecutionPlanStatus_Unavailable;
							slExplain = String.Format(XmlNoPlan, slExplain);
							ucExplainPlan1.Xml = slExplain;
                            ucExplainPlan1.CustomNoDBMSXPlanMsg = rcInspectorUI.TInspExecutionPlanStatus_Unavailable;
                            ucExplainPlan1.RefreshPlanPanel();
                            break;
						case TInspExecutionPlanStatus.PlanError:
							// The engine's message is escaped, as it goes into an XML attribute.
							slExplain = System.Security.SecurityElement.Escape(SQLDetail.PlanMsg);
							slExplain = String.Format(XmlNoPlan, slExplain);
							ucExplainPlan1.Xml = slExplain;
                            // The custom message takes the unescaped text, since it is not placed
                            // inside XML.
                            ucExplainPlan1.CustomNoDBMSXPlanMsg = SQLDetail.PlanMsg;
                            ucExplainPlan1.RefreshPlanPanel();
                            break;
					}                       
				}
			}
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Resets the three prevGot IDs before clearing, so the next GetSQLDetailFromController
		/// call fetches again even for the same focused row.
		/// </summary>
		void SQLDetailsUI_Clear()
		{
			prevGotDetailSQLID = prevGotDetailGroupID = prevGotDetailJobID = null;
			try
			{
				if (syeSQLTextEditor.IsHandleCreated)
				{
					syeSQLTextEditor.Invoke(new delegate_GeneralProc_WithParam(SetSQLTextEditorText_syeSQLTextEditor), new Object[] { String.Empty });
				}
				else
				{
					SetSQLTextEditorText_syeSQLTextEditor(String.Empty);
				}
				ucExplainPlan1.Clear();
                ucExplainPlan1.ClearDBMSXPlan();
            }
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
		}
		#endregion

		#region Direct Controller Calling Methods

		/// <summary>
		/// Looks up the focused job's JobID in JobList, comparing as strings, and stops at the
		/// first match. It acts only when grdSQLList has a handle. It then rebuilds the SQL list
		/// view and, for a job with inspected SQL, sends one GetJobSQLs request for it. The UI is
		/// re-enabled on every path that does not throw.
		/// </summary>
		void GetSQLListFromController_Dispatcher()
		{
			try
			{
				if (!IsNull_ExecuteInController_Dispatcher)
				{
					if (grdViewJobList.FocusedRowHandle >= 0)
					{
						if (grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]) != null)
						{
							String jobID = grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]).ToString();
							foreach (int key in JobList.JobCollection.Keys)
							{
								if (((InspJob)JobList[key]).JobID.ToString() == jobID)
								{
									if (grdSQLList.IsHandleCreated)
									{
										// A new view is created on each request and subscribed to
										// the custom font before the column header is built on the
										// grid's thread for this job.
										grdViewSQLList = new DevExpressGridView();
                                        CustomFontUtil.Subscribe(CustomFontUserType.GetSqlPlus, grdViewSQLList);
										grdSQLList.Invoke(new delegate_SQLListUI_Update(SQLListUI_ColumnHeader), new Object[] { (InspJob)JobList[key] });
										// Any earlier GetJobSQLs time is cleared before a new one
										// may be added below.
										FActionTime.ClearAction(TInspectorUIAction.GetJobSQLs);
										// A job with SQLInspected of zero gets its header rebuilt,
										// but no request is sent.
										if (((InspJob)JobList[key]).SQLInspected > 0)
										{
											if (grdInspectJobs.IsHandleCreated)
											{
												grdInspectJobs.Invoke(new delegate_JobListUI_UpdateJobProgress(InspectorDT_AddJobProgress_Scope), new Object[] { InspectorUI.TInspJobActionScope.Current, new TListOfJobProcessing(TInspectorJobProcessing.GettingSQLs) });
											}
											if (this.IsHandleCreated)
											{
												this.Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
												this.Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
											}
											JobGroup reqGroup = new JobGroup();
											InspJob reqJob = new InspJob();

											reqGroup.GroupID = ucGroupListCtrl.SelectedGroup.GroupID;
											reqJob.JobID = jobID;
											reqGroup.Jobs.JobCollection.Clear();
											// Int32.Parse throws on a non-numeric JobID; the catch
											// below shows the message and no request is sent.
											reqGroup.Jobs.JobCollection.Add(Int32.Parse(jobID), reqJob);

											// The time from AddAction goes out with the request as
											// reqGroup.CommandTime. The SQL table and detail pane
											// are emptied before the dispatcher call, whose return
											// value is not used here.
											long CommandTime = FActionTime.AddAction(TInspectorUIAction.GetJobSQLs);
											reqGroup.CommandTime = CommandTime;
											tblSQLList.Clear();
											SQLDetailsUI_Clear();
											ExecuteInController_Dispatcher.Invoke(TInspectorUIAction.GetJobSQLs, reqGroup);
										}																				
									}
									// Leaves the loop after the first matching job even when the
									// grid has no handle yet.
									break;
								}
							}
						}
					}
				}
				InspectorUI_EnableUIComponent();
			}
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
		}

        /// <summary>
        /// Fetches one SQL's detail through a direct controller call for the selected group, the
        /// focused job and the focused SQL. It skips the call when those three IDs equal the ones
        /// stored after the last fetch.
        /// </summary>
        void GetSQLDetailFromController()
        {
            try
            {
                Quest.Tuning.Common.DebugLog.TLogMessage.SendLog(Quest.Tuning.Common.Business.DebugLog.LogCategory.INSPECTOR, "GetSQLDetailFromController");
                if (!IsNull_ExecuteInController)
                {
                    if (grdViewSQLList.FocusedRowHandle >= 0)
                    {
                        if (grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]) != null)
                        {
                            if (grdViewSQLList.GetRowCellValue(grdViewSQLList.FocusedRowHandle, grdViewSQLList.Columns["SQLID"]) != null)
                            {
                                String jobID = grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]).ToString();
                                String sqlID = grdViewSQLList.GetRowCellValue(grdViewSQLList.FocusedRowHandle, grdViewSQLList.Columns["SQLID"]).ToString();
                                // Example: refocusing the same SQL in the same job and group
                                // matches all three stored IDs, so no request is made and the pane
                                // keeps its content.
                                if (prevGotDetailGroupID != ucGroupListCtrl.SelectedGroup.GroupID || prevGotDetailJobID != jobID || prevGotDetailSQLID != sqlID)
                                {
                                    JobGroup reqGroup = new JobGroup();
                                    InspJob reqJob = new InspJob();
                                    InspSQL reqSQL = new InspSQL();

                                    reqGroup.GroupID = ucGroupListCtrl.SelectedGroup.GroupID;
                                    reqJob.JobID = jobID;
                                    reqSQL.SQLID = sqlID;

                                    reqJob.SQLs.AddJobSQL(reqSQL);

                                    reqGroup.Jobs.JobCollection.Clear();
                                    reqGroup.Jobs.JobCollection.Add(Convert.ToInt32(reqJob.JobID), reqJob);

                                    // The request carries one job holding one SQL; the reply is
                                    // cast to JobSQLs.
                                    JobSQLs returnJobs = (JobSQLs)ExecuteInController.Invoke(TInspectorUIAction.GetSQLDetail, reqGroup);

                                    foreach (int key in returnJobs.JobSQLCollection.Keys)
                                    {
                                        // Each entry is rendered in turn, so with several entries
                                        // the last non-null one stays in SQLDetail and on screen.
                                        SQLDetail = (InspSQL)returnJobs[key];
                                        if (SQLDetail != null)
                                        {
                                            if (syeSQLTextEditor.IsHandleCreated)
                                            {
                                                syeSQLTextEditor.Invoke(new delegate_GeneralProc(SQLDetailsUI_Details));
                                            }
                                            else
                                            {
                                                SQLDetailsUI_Details();
                                            }
                                        }
                                    }

                                    // Stored only after rendering, because SQLDetailsUI_Details
                                    // calls SQLDetailsUI_Clear, which sets these IDs to null.
                                    prevGotDetailGroupID = ucGroupListCtrl.SelectedGroup.GroupID;
                                    prevGotDetailJobID = jobID;
                                    prevGotDetailSQLID = sqlID;
                                }
                            }
                        }
                    }
                }
                // Runs on every path that does not throw, whether or not a request was made.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new delegate_GeneralProc(InspectorUI_EnableUIComponent));
                    this.Invoke(new delegate_GeneralProc(InspectorUI_EnableProgressBar));
                }
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message, MessageBoxButtons.OK);
            }
        }

        #endregion

        #region Service methods
        /// <summary>
        /// Returns the object given by SelectedGroup, cast to JobGroup, with its Jobs emptied. If
        /// reading or casting it throws, the message is shown and a new empty JobGroup is returned.
        /// </summary>
        private JobGroup CreateTempGroup()
		{
			JobGroup newGroup = new JobGroup();
			try
			{
				newGroup = (JobGroup)ucGroupListCtrl.SelectedGroup;
				newGroup.Jobs.Clear();
			}
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
			return newGroup;
		}

		/// <summary>
		/// Returns CurrentSelectedJob with its SQLs cleared, or null when that property is null. If
		/// it throws, the message is shown and a new empty InspJob is returned.
		/// </summary>
		private InspJob CreateTempJob()
		{
			InspJob jb = new InspJob();
			try
			{
				jb = CurrentSelectedJob;
                if (jb != null)
                {
                    jb.SQLs.Clear();
                }
			}
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
			return jb;
		}

		/// <summary>
		/// Returns a new empty InspJob, not null, when no row is focused, JobList is null, the
		/// JobID cell is empty, or no job matches.
		/// </summary>
		private InspJob GetCurrentSelectedJob()
		{
			InspJob currJob = new InspJob();
			String jobID = String.Empty;

			if (grdViewJobList.FocusedRowHandle >= 0)
			{
				if ((JobList != null) && (grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]) != null))
				{
					jobID = grdViewJobList.GetRowCellValue(grdViewJobList.FocusedRowHandle, grdViewJobList.Columns["JobID"]).ToString();
					foreach (int key in JobList.JobCollection.Keys)
					{
						if (((InspJob)JobList[key]).JobID == jobID)
						{
							currJob = (InspJob)JobList[key];
							break;
						}
					}
				}
			}
			return currJob;
		}

		/// <summary>
		/// Returns a new empty list when the view is null, no row is focused, or the processing
		/// cell is empty. There is no catch, so a cell of another type throws to the caller.
		/// </summary>
		private TListOfJobProcessing GetCurrentInspectorJobProcess()
		{
			TListOfJobProcessing aTListOfJobProcessing = new TListOfJobProcessing();
			if (grdViewJobList != null)
			{
				if (grdViewJobList.FocusedRowHandle >= 0)
				{
					if (grdViewJobList.GetFocusedRowCellValue(grdColJobProcessing) != null)
					{
						aTListOfJobProcessing = (TListOfJobProcessing)grdViewJobList.GetFocusedRowCellValue(grdColJobProcessing);
					}
				}
			}
			return aTListOfJobProcessing;
		}

		/// <summary>
		/// Rows.Find looks the JobID up by the table's primary key and returns null when no row
		/// matches.
		/// </summary>
		private TListOfJobProcessing GetCurrentInspectorJobProcess(String JobID)
		{
			TListOfJobProcessing aTListOfJobProcessing = new TListOfJobProcessing();
			DataRow aDataRow = tblInspectorJob.Rows.Find(JobID);
			// Deleted and detached rows are skipped; reading a field of a deleted row throws in
			// ADO.NET.
			if ((aDataRow != null) && (aDataRow.RowState != DataRowState.Deleted) && (aDataRow.RowState != DataRowState.Detached))
			{
				aTListOfJobProcessing = (TListOfJobProcessing)aDataRow[JobProcessing];
			}
			return aTListOfJobProcessing;
		}

		/// <summary>
		/// The argument is used as a grid row handle. The method returns TInspJobStatus.None for a
		/// negative handle, a null view, an empty status cell, or an exception, whose message is
		/// shown.
		/// </summary>
		private TInspJobStatus GetJobInspectStatus(int aRowIndexInJobList)
		{
			try
			{
				if (grdViewJobList != null)
				{
					if (aRowIndexInJobList >= 0)
					{
						if (grdViewJobList.GetRowCellValue(aRowIndexInJobList, grdColStatus) != null)
						{
							return (TInspJobStatus)grdViewJobList.GetRowCellValue(aRowIndexInJobList, grdColStatus);
						}
					}
				}
			}
			catch (Exception e)
			{
				ShowMessage.Error(e.Message, MessageBoxButtons.OK);
			}
			return TInspJobStatus.None;
		}
		#endregion
	}
}
