/*
 * Turns UI requests about inspection groups, jobs and their SQL into XML commands and routes the
 * XML replies back to the UI as typed actions. Requests take one of two paths. ProcessUIRequest
 * calls the engine directly and parses its replies into the object it returns.
 * ProcessUIRequest_Dispatcher queues the work, and progress replies later arrive through
 * ProcessEngineRequest, which hands them to one Return* handler per action. A group handed over by
 * another controller is kept in FInspToOpen and opened in stages: the group once GetGroups
 * completes, then its first job and SQL once GetGroupJobs completes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using DevExpress.Data;

using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.Common.Foundation.Constants;
using BusinessCOMWrapper = Quest.Tuning.Common.Business;
using FoundationDelegate = Quest.Tuning.Common.Foundation.Delegate;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Inspector.Engine;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Preferences;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.Business.ConnectionProfile;
using Quest.Tuning.Common.Business.InstanceProfile;

namespace Quest.Tuning.Oracle.Inspector
{
	/// <summary>
	/// Singleton controller for the Inspector message location. It overrides the base controller's
	/// hooks for UI, dispatcher, engine, controller-to-controller and abort traffic; the hooks it
	/// does not need are left empty or return null or 0.
	/// </summary>
	public class TInspectorController : TWinBaseController
	{
		/// <summary>
		/// The one shared instance, created lazily by GetInspectorController.
		/// </summary>
		private static TInspectorController FInspController;

        /// <summary>
        /// Group handed over by a workflow request and waiting to be shown. ChangeGroup clears it
        /// when the group has no jobs, and ChangeJob clears it after the job has been selected, so
        /// each hand-over is applied at most once.
        /// </summary>
        private JobGroup FInspToOpen;
        /// <summary>
        /// Set when a GetGroups dispatch completes. Until then ChangeGroup does nothing. Nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool FGroupLoaded;
        /// <summary>
        /// Set when a GetGroupJobs dispatch completes. Until then ChangeJob does nothing. Nothing
        /// in this class sets it back to false.
        /// </summary>
        private bool FJobLoaded;

        /// <summary>
        /// The constructor is private, so instances come only from GetInspectorController. It
        /// registers TConnectionManager.FormCheckProfile as the delegate the base class uses to
        /// check a dispatcher's profile.
        /// </summary>
        private TInspectorController(TExecuteInUI aExecuteInUI) : base(TMessageLocation.Inspector, aExecuteInUI, 1)
        {
            SetDispatcherProfileCheckDelegate(TConnectionManager.FormCheckProfile);
        }

        ~TInspectorController()
        {
        }

        /// <summary>
        /// Creates the instance on the first call only. Later calls ignore aExecuteInUI and return
        /// the instance built with the first callback.
        /// </summary>
        public static TInspectorController GetInspectorController(TExecuteInUI aExecuteInUI)
        {
            if (FInspController == null)
            {
                FInspController = new TInspectorController(aExecuteInUI);                
            }
            return FInspController;
        }

        /// <summary>
        /// Tries to read a reply as a TNonDispatchCOMError. When loadXML accepts the text, that
        /// error object is returned as the Exception; otherwise the result is null.
        /// ProcessUIRequest uses it to spot error replies.
        /// </summary>
        private Exception isErrorMessage(string aXML)
        {
            TNonDispatchCOMError lError = new TNonDispatchCOMError();
            if (lError.loadXML(aXML))
            {
                return lError;
            }
            else
                return null;
        }

        public bool IsAnyJobInProcessing
        {
            get
            {
                return IsAnyJobInProcessing_BaseController;
            }
        }

        /// <summary>
        /// Wraps a payload in a Command element whose Name comes from the action and whose Type is
        /// fixed. For example, GetGroups with a payload whose root is a Group element gives a
        /// Command element with Name and Type attributes and that Group element as its only child.
        /// An action with no case in the switch gets a Command element with only Type set.
        /// </summary>
        private string AttachToXMLCommand(object aCommand, string aXML)
        {
            StringBuilder lOutXML = new StringBuilder();
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            // With an empty payload nothing is parsed, so DocumentElement is null and the Command
            // element is built with no child.
            if (aXML != "")
                lDoc.LoadXml(aXML);
            XmlNode lChild = lDoc.DocumentElement;
            // The payload root belongs to the first document, so it cannot be appended to the new
            // one directly. It is imported further down.
            lDoc = null;

            lDoc = new SecurityXmlDocument();
            XmlElement lCmd = lDoc.CreateElement("Command");
            lDoc.AppendChild(lCmd);
            // Unboxing throws InvalidCastException unless aCommand is a boxed TInspectorUIAction.
            TInspectorUIAction lInspUIAct = (TInspectorUIAction)aCommand;
            switch (lInspUIAct)
            {
                case TInspectorUIAction.GetGroups:
                    lCmd.SetAttribute("Name", TInspectorCommand.GetGroups);
                    break;
                case TInspectorUIAction.AddGroup:
                    lCmd.SetAttribute("Name", TInspectorCommand.AddGroup);
                    break;
                case TInspectorUIAction.ModifyGroup:
                    lCmd.SetAttribute("Name", TInspectorCommand.ModifyGroup);
                    break;
                case TInspectorUIAction.DeleteGroup:
                    lCmd.SetAttribute("Name", TInspectorCommand.DeleteGroup);
                    break;
                case TInspectorUIAction.GetGroupJobs:
                    lCmd.SetAttribute("Name", TInspectorCommand.GetGroupJobs);
                    break;
                case TInspectorUIAction.AddJob:
                    lCmd.SetAttribute("Name", TInspectorCommand.AddJob);
                    break;
                case TInspectorUIAction.ModifyJobs:
                    lCmd.SetAttribute("Name", TInspectorCommand.ModifyJobs);
                    break;
                case TInspectorUIAction.DeleteJobs:
                    lCmd.SetAttribute("Name", TInspectorCommand.DeleteJobs);
                    break;
                case TInspectorUIAction.RunJob:
                    lCmd.SetAttribute("Name", TInspectorCommand.RunJob);
                    break;
                // RunJobNow sends the same engine command name as RunJob. The two stay apart only
                // on the controller side, in reply routing and in the usage events they record.
                case TInspectorUIAction.RunJobNow:
                    lCmd.SetAttribute("Name", TInspectorCommand.RunJob);
                    break;
                case TInspectorUIAction.CreateBMFScript:
                    lCmd.SetAttribute("Name", TInspectorCommand.CreateBMFScript);
                    break;
                case TInspectorUIAction.SendToUIAorAIM:
                    lCmd.SetAttribute("Name", TInspectorCommand.SendToUIAorAIM);
                    break;
                case TInspectorUIAction.ChangeGroup:
                    lCmd.SetAttribute("Name", TInspectorCommand.ChangeGroup);
                    break;
                case TInspectorUIAction.ChangeJob:
                    lCmd.SetAttribute("Name", TInspectorCommand.ChangeJob);
                    break;
                case TInspectorUIAction.ChangeSQL:
                    lCmd.SetAttribute("Name", TInspectorCommand.ChangeSQL);
                    break;
                case TInspectorUIAction.UpdateAbortedJob:
                    lCmd.SetAttribute("Name", TInspectorCommand.UpdateAbortedJob);
                    break;
                case TInspectorUIAction.GetJobSQLs:
                    lCmd.SetAttribute("Name", TInspectorCommand.GetJobSQLs);
                    break;
                case TInspectorUIAction.ModifyJobSQL:
                    lCmd.SetAttribute("Name", TInspectorCommand.ModifyJobSQL);
                    break;
                case TInspectorUIAction.GetSQLDetail:
                    lCmd.SetAttribute("Name", TInspectorCommand.GetSQLDetail);
                    break;
                case TInspectorUIAction.CheckSQLs:
                    lCmd.SetAttribute("Name", TInspectorCommand.CheckSQLs);
                    break;
            }
            lCmd.SetAttribute("Type", "Oracle");
            if (lChild != null)
                lCmd.AppendChild(lDoc.ImportNode(lChild, true));
            lOutXML.Append(lDoc.OuterXml);
            return lOutXML.ToString();
        }

        /// <summary>
        /// First stage of opening a handed-over group. It needs both the loaded group list and a
        /// pending group. A group with no jobs ends the hand-over here. Otherwise the group stays
        /// pending so that ChangeJob can select its job once the jobs arrive.
        /// </summary>
        private void ChangeGroup()
        {
            if (FGroupLoaded)
            {
                if (FInspToOpen != null)
                {
                    ExecuteInUI(TInspectorControllerAction.ChangeGroup, FInspToOpen);
                    if (FInspToOpen.Jobs.Count == 0)
                        FInspToOpen = null;
                }
            }
        }

        /// <summary>
        /// Second stage of opening a handed-over group, run after the jobs are loaded. The UI is
        /// asked to select the job only if the group has jobs. The first job's SQLs then decide
        /// whether the UI is also asked to select a SQL. The pending group is cleared at the end
        /// either way.
        /// </summary>
        private void ChangeJob()
        {
            if(FJobLoaded)
            {
                if (FInspToOpen != null)
                {
                    if (FInspToOpen.Jobs.Count > 0)
                        ExecuteInUI(TInspectorControllerAction.ChangeJob, FInspToOpen);

                    InspJob lJob = null;
                    // The loop breaks after one pass, so it takes whichever entry JobCollection's
                    // key enumeration yields first.
                    foreach (int lKey in FInspToOpen.Jobs.JobCollection.Keys)
                    {
                        lJob = (InspJob)FInspToOpen.Jobs.JobCollection[lKey];
                        break;
                    }
                    // lJob stays null when the job collection is empty; then there is no SQL to
                    // select.
                    if (lJob != null && lJob.SQLs.Count > 0)
                        ExecuteInUI(TInspectorControllerAction.ChangeSQL, FInspToOpen);

                    FInspToOpen = null;
                }
            }
        }
        
        /// <summary>
        /// Every Return* handler follows the same pattern. It reads the message type from the reply
        /// and raises the UI action for that stage; message types without a case are ignored. Here
        /// the in-process stage sends a JobGroups parsed from the reply, while the waiting,
        /// undispatchable and completed stages send the original request object back.
        /// </summary>
        private void ReturnInspGetGroups(object aGroups, string aXML)
        {
            switch (TXMLOperator.getMessageType(aXML))
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.GetGroups_Wait, aGroups);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.GetGroups_CannotDispatchToRetrieve, aGroups);
                    break;
                case TMessageType.ActionInProcess:
                    JobGroups lGroups = new JobGroups(aXML);
                    ExecuteInUI(TInspectorControllerAction.GetGroups_Updating, lGroups);
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.GetGroups_Completed, aGroups);
                    // The flag must be set before ChangeGroup is called, because ChangeGroup
                    // returns at once while it is false.
                    FGroupLoaded = true;
                    ChangeGroup();
                    break;
            }
        }

        /// <summary>
        /// Same stage mapping as the group list. The in-process stage parses the reply as a single
        /// JobGroup.
        /// </summary>
        private void ReturnInspModifyGroup(object aGroup, string aXML)
        {
            switch (TXMLOperator.getMessageType(aXML))
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.ModifyGroup_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.ModifyGroup_CannotDispatchToRetrieve, aGroup);
                    break;
                case TMessageType.ActionInProcess:
                    JobGroup lGroup = new JobGroup(aXML);
                    ExecuteInUI(TInspectorControllerAction.ModifyGroup_Updating, lGroup);
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.ModifyGroup_Completed, aGroup);
                    break;
            }
        }

        /// <summary>
        /// Reply handler for fetching a group's jobs. aGroup must be a JobGroup, because its
        /// CommandTime is copied onto every job parsed from an in-process reply before the batch
        /// goes to the UI. For example, a reply with three jobs sent for a group whose CommandTime
        /// is 1200 yields three jobs each carrying 1200.
        /// </summary>
        private void ReturnInspGetGroupJobs(object aGroup, string aXML)
        {
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.GetJobs_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.GetJobs_CannotDispatchToRetrieve, aGroup);
                    break;
                case TMessageType.ActionInProcess:
                    Jobs lJobs = new Jobs();
                    lJobs.LoadInspJobsFromXML(aXML);
                    long lCommandTime = ((JobGroup)aGroup).CommandTime;
                    foreach (int lKey in lJobs.JobCollection.Keys)
                    {
                        ((InspJob)lJobs.JobCollection[lKey]).CommandTime = lCommandTime;
                    }
                    ExecuteInUI(TInspectorControllerAction.GetJobs_Updating, lJobs);
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.GetJobs_Completed, aGroup);
                    // As with groups, the flag must be true before ChangeJob runs, or the pending
                    // group would never reach job selection.
                    FJobLoaded = true;
                    ChangeJob();
                    break;
            }
        }
        
        /// <summary>
        /// Reply handler for deleting jobs. The in-process stage reports the jobs parsed from the
        /// reply as being deleted; the other stages echo the request object.
        /// </summary>
        private void ReturnInspDeleteJobs(object aGroup, string aXML)
        {
            switch (TXMLOperator.getMessageType(aXML))
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.DeleteJobs_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.DeleteJobs_CannotDispatchToRetrieve, aGroup);
                    break;
                case TMessageType.ActionInProcess:
                    Jobs lJobs = new Jobs();
                    lJobs.LoadInspJobsFromXML(aXML);
                    ExecuteInUI(TInspectorControllerAction.DeleteJobs_Deleting, lJobs);
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.DeleteJobs_Completed, aGroup);
                    break;
            }
        }

        /// <summary>
        /// Reply handler for a job's SQL list. An in-process reply is first tested for an error
        /// status. If it has one, the UI gets CannotBeRetrieved with the request object. Otherwise
        /// the reply is read as a job, its SQL entries are filled in from the same XML, and the job
        /// is stamped with the request group's CommandTime.
        /// </summary>
        private void ReturnInspGetJobSQLs(object aGroup, string aXML)
        {
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.GetJobSQLs_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.GetJobSQLs_CannotDispatchToRetrieve, aGroup);
                    break;
                case TMessageType.ActionInProcess:
                    if (IsErrorStatusReturn(aXML))
                    {
                        ExecuteInUI(TInspectorControllerAction.GetJobSQLs_CannotBeRetrieved, aGroup);
                    }
                    else
                    {
                        InspJob lJob = new InspJob(aXML);                        
                        // The SQL list is taken off the job, filled through the ref parameter and
                        // assigned back, so the job ends up holding the filled list.
                        JobSQLs lSQLs = lJob.SQLs;
                        LoadInspJobSQLsFromXML(aXML, ref lSQLs);
                        lJob.SQLs = lSQLs;
                        lJob.CommandTime = ((JobGroup)aGroup).CommandTime;
                        ExecuteInUI(TInspectorControllerAction.GetJobSQLs_Getting, lJob);
                    }
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.GetJobSQLs_Completed, aGroup);
                    break;
            }
        }

        /// <summary>
        /// Appends one InspSQL per SQL element found after the SQLs element to aJobSQLs. It does
        /// not clear the list first; ProcessUIRequest calls Clear before using it. If gotoNode
        /// finds no SQLs element, nothing is added. Each SQL element's subtree is read as a string
        /// and passed to the InspSQL constructor. Any other node is stepped over with Read.
        /// </summary>
        public void LoadInspJobSQLsFromXML(string aJobSQLsXML, ref JobSQLs aJobSQLs)
        {
            using (XmlReader lReader = XmlReader.Create(new StringReader(aJobSQLsXML)))
            {
                if (TXMLOperator.gotoNode(lReader, "SQLs"))
                {
                    // Reading goes on to the end of the input. At EOF the reader's node type is
                    // None, so the second test cannot keep the loop alive then.
                    while (!lReader.EOF || (lReader.NodeType == XmlNodeType.EndElement && lReader.Name == "SQLs"))
                    {
                        lReader.MoveToContent();
                        if (lReader.NodeType == XmlNodeType.Element && lReader.Name == "SQL")
                        {
                            InspSQL lSQL = new InspSQL(TXMLOperator.readNodeTreeString(lReader));
                            aJobSQLs.AddJobSQL(lSQL);
                        }
                        else
                            lReader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Parses the whole reply as an InspJob and reports whether its InspStatus is Error. The
        /// run, SQL-list, SQL-detail and abort handlers use it.
        /// </summary>
        private bool IsErrorStatusReturn(string aXML)
        {
            InspJob lJob = new InspJob(aXML);
            return (lJob.InspStatus == TInspJobStatus.Error);
        }

        /// <summary>
        /// Reply handler shared by RunJob and RunJobNow. It works on the first job of the request
        /// group, or on a fresh InspJob when the group has no jobs. In the waiting and
        /// undispatchable stages the job's status is set and the request group's own collection is
        /// cut down to that one job, keyed by its JobID converted to int. JobID must therefore
        /// convert to an int.
        /// </summary>
        private void ReturnInspRunJob(object aGroup, string aXML)
        {

            InspJob lJob;
            JobGroup lGroup;
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            lGroup = (JobGroup)aGroup;
            lJob = new InspJob();
            foreach (int lKey in lGroup.Jobs.JobCollection.Keys)
            {
                lJob = (InspJob)lGroup.Jobs.JobCollection[lKey];
                break;
            }

            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    lJob.InspStatus = TInspJobStatus.WaitProcess;
                    // Clearing first means the Add cannot meet a duplicate key. The caller's group
                    // object is changed in place, since lGroup is the same object as aGroup.
                    lGroup.Jobs.JobCollection.Clear();
                    lGroup.Jobs.JobCollection.Add(Convert.ToInt32(lJob.JobID), lJob);
                    ExecuteInUI(TInspectorControllerAction.InspectJobs_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    lJob.InspStatus = TInspJobStatus.Error;
                    lGroup.Jobs.JobCollection.Clear();
                    lGroup.Jobs.JobCollection.Add(Convert.ToInt32(lJob.JobID), lJob);
                    ExecuteInUI(TInspectorControllerAction.InspectJobs_CannotDispatchToRetrieve, lGroup);
                    break;
                case TMessageType.ActionInProcess:
                    // The container test comes before the error test, so a container reply is
                    // always treated as a container update even if it also carries an error
                    // status. An error reply first tells the UI that the job cannot be retrieved,
                    // with no payload, and then sends the job, loaded with the error details, for
                    // a forced abort.
                    if (IsContainer(aXML))
                    {
                        lGroup = new JobGroup(aXML);
                        ExecuteInUI(TInspectorControllerAction.InspectJobs_UpdateGroupContainer, lGroup);
                    }
                    else if (IsErrorStatusReturn(aXML))
                    {
                        ExecuteInUI(TInspectorControllerAction.InspectJobs_CannotBeRetrieved, null);
                        lJob.LoadFromXML(aXML);
                        ExecuteInUI(TInspectorControllerAction.InspectJobs_ForceAbort, lJob);
                    }
                    else
                    {
                        // Progress is loaded into the job taken from the request group before it
                        // is passed to the UI.
                        lJob.LoadFromXML(aXML);
                        ExecuteInUI(TInspectorControllerAction.InspectJobs_Inspecting, lJob);
                    }
                    break;
                // On completion only the first job of the request group is reported; the break
                // leaves the loop after one pass.
                case TMessageType.ActionCompleted:
                    lGroup = (JobGroup)aGroup;
                    foreach (int lKey in lGroup.Jobs.JobCollection.Keys)
                    {
                        lJob = (InspJob)lGroup.Jobs.JobCollection[lKey];
                        ExecuteInUI(TInspectorControllerAction.InspectJobs_Completed, lJob);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// A plain substring test for the literal opening tag with no attributes. For example, text
        /// containing &lt;Container&gt; followed later by &lt;/Container&gt; returns true, while
        /// text whose only container tag is &lt;Container id="1"&gt; returns false. A null reply
        /// returns false.
        /// </summary>
        private bool IsContainer(string aXML)
        {
            return (aXML != null && aXML.Contains("<Container>"));
        }
        
        /// <summary>
        /// Reply handler for script creation. In the waiting stage the first job is marked
        /// WaitCreateBMF, its Processed count is reset to 0, the request group is cut down to that
        /// job, and the UI gets the job rather than the group. In-process replies are loaded into
        /// the job as progress. The undispatchable, error and completed stages raise no UI action
        /// here.
        /// </summary>
        private void ReturnCreateBMFScript(object aGroup, string aXML)
        {

            InspJob lJob;
            JobGroup lGroup;
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            lGroup = (JobGroup)aGroup;
            lJob = new InspJob();
            foreach (int lKey in lGroup.Jobs.JobCollection.Keys)
            {
                lJob = (InspJob)lGroup.Jobs.JobCollection[lKey];
                break;
            }

            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    lJob.InspStatus = TInspJobStatus.WaitCreateBMF;
                    lJob.Processed = 0;
                    lGroup.Jobs.JobCollection.Clear();
                    lGroup.Jobs.JobCollection.Add(Convert.ToInt32(lJob.JobID), lJob);
                    ExecuteInUI(TInspectorControllerAction.CreateBMFScript_Wait, lJob);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    break;
                case TMessageType.ActionInProcess:
                    lJob.LoadFromXML(aXML);
                    ExecuteInUI(TInspectorControllerAction.CreateBMFScript_Preparing, lJob);
                    break;
                case TMessageType.ActionError:
                case TMessageType.ActionCompleted:
                    break;
            }
        }

        /// <summary>
        /// Scans the reply for the first element named STATEMENTS. When found, its full outer XML
        /// goes into aStatsXML and the method returns true. Otherwise it returns false and leaves
        /// aStatsXML unchanged. Exceptions from the element check are logged and scanning goes on;
        /// errors raised by Read or MoveToContent are not caught here and reach the caller.
        /// </summary>
        private bool IsUIAorAIMxml(string aXML, ref string aStatsXML)
        {
            using (XmlReader lReader = XmlReader.Create(new StringReader(aXML)))
            {
                lReader.Read();
                do
                {
                    lReader.MoveToContent();
                    if (lReader.NodeType == XmlNodeType.Element)
                    {
                        try
                        {
                            switch (lReader.Name)
                            {
                                case "STATEMENTS":
                                    aStatsXML = lReader.ReadOuterXml();                                
                                    return true;
                                default:
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            TLogMessage.SendException(LogCategory.Inspector, e);
                        }
                    }
                } while (lReader.Read());
            }
            return false;
        }

        /// <summary>
        /// Reply handler for sending a job's statements on to another module. Unlike the run and
        /// script handlers, the waiting stage here marks the job's status but leaves the group's
        /// job collection as it is. An in-process reply either carries a STATEMENTS block, which is
        /// forwarded to another controller, or is loaded into the job as progress for the UI.
        /// </summary>
        private void ReturnSendToUIAorAIM(object aGroup, string aXML)
        {
            InspJob lJob;
            JobGroup lGroup;
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            lGroup = (JobGroup)aGroup;
            lJob = new InspJob();
            foreach (int lKey in lGroup.Jobs.JobCollection.Keys)
            {
                lJob = (InspJob)lGroup.Jobs.JobCollection[lKey];
                break;
            }

            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    lJob.InspStatus = TInspJobStatus.WaitSendToUIAorAIM;
                    ExecuteInUI(TInspectorControllerAction.SendToUIAorAIM_Wait, lJob);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.SendToUIAorAIM_Invalid, lJob);
                    break;
                case TMessageType.ActionInProcess:
                    string lStatsXML = "";
                    if (IsUIAorAIMxml(aXML, ref lStatsXML))
                    {
                        // Declared without new, so WFSJobToUIAorAIM is a value type filled field
                        // by field. It is sent at once to the controller named by the group's
                        // WorkflowDestination, together with the group's connection profile and
                        // schema.
                        WFSJobToUIAorAIM lWFSToUIAorAIM;
                        lWFSToUIAorAIM.StatsXML = lStatsXML;
                        lWFSToUIAorAIM.ConProfile = lGroup.ConnectionProfile;
                        lWFSToUIAorAIM.ParsingUser = lGroup.SchemaForWorkflow;
                        lWFSToUIAorAIM.SourceModule = TBaseCommon.ProductModule.Inspector;
                        ExecuteInControllerImmediately(lGroup.WorkflowDestination, WorkflowControllerCommandType.WFSJobToUIAorAIM, lWFSToUIAorAIM);
                    }
                    else
                    {
                        lJob.LoadFromXML(aXML);
                        ExecuteInUI(TInspectorControllerAction.SendToUIAorAIM_Preparing, lJob);
                    }
                    break;
                case TMessageType.ActionError:
                case TMessageType.ActionCompleted:
                    break;
            }
        }

        /// <summary>
        /// Same scan as IsUIAorAIMxml, but it looks for the first SQLPointer element and returns
        /// that element's value through aPVTXML instead of its outer XML.
        /// </summary>
        private bool IsPVTxml(string aXML, ref string aPVTXML)
        {
            using (XmlReader lReader = XmlReader.Create(new StringReader(aXML)))
            {
                lReader.Read();
                do
                {
                    lReader.MoveToContent();
                    if (lReader.NodeType == XmlNodeType.Element)
                    {
                        try
                        {
                            switch (lReader.Name)
                            {
                                case "SQLPointer":
                                    aPVTXML = TXMLOperator.readNodeValue(lReader);
                                    return true;
                                default:
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            TLogMessage.SendException(LogCategory.Inspector, e);
                        }
                    }
                } while (lReader.Read());
            }
            return false;
        }

        /// <summary>
        /// Reply handler for adding jobs. An undispatchable request is reported as AddJobs_Invalid,
        /// and in-process replies are parsed into a Jobs batch.
        /// </summary>
        private void ReturnInspAddJob(object aGroup, string aXML)
        {
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.AddJobs_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.AddJobs_Invalid, aGroup);
                    break;
                case TMessageType.ActionInProcess:
                    Jobs lJobs = new Jobs();
                    lJobs.LoadInspJobsFromXML(aXML);
                    ExecuteInUI(TInspectorControllerAction.AddJobs_Update, lJobs);
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.AddJobs_Commpleted, aGroup);
                    break;
            }
        }

        /// <summary>
        /// Reply handler for one SQL's detail. An error reply reaches the UI with no payload.
        /// Otherwise the reply is parsed as a JobGroup and sent on.
        /// </summary>
        private void ReturnInspGetSQLDetail(object aGroup, string aXML)
        {
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            switch (lMessageType)
            {
                case TMessageType.ActionWaiting:
                    ExecuteInUI(TInspectorControllerAction.GetJobSQLDetail_Wait, aGroup);
                    break;
                case TMessageType.ActionUnableToDispatch:
                    ExecuteInUI(TInspectorControllerAction.GetJobSQLDetail_CannotDispatchToRetrieve, aGroup);
                    break;
                case TMessageType.ActionInProcess:
                    if (IsErrorStatusReturn(aXML))
                    {
                        ExecuteInUI(TInspectorControllerAction.GetJobSQLDetail_CannotBeRetrieved, null);
                    }
                    else
                    {
                        JobGroup lGroup = new JobGroup(aXML);
                        ExecuteInUI(TInspectorControllerAction.GetJobSQLDetail_Getting, lGroup);
                    }
                    break;
                case TMessageType.ActionCompleted:
                    ExecuteInUI(TInspectorControllerAction.GetJobSQLDetail_Completed, aGroup);
                    break;
            }
        }

        /// <summary>
        /// Reply handler for aborting. In-process replies only report an error status, reusing the
        /// SQL-detail CannotBeRetrieved action. Error and completed replies both report
        /// AbortInspect_Completed once for every job in the request group, not only the first.
        /// </summary>
        private void ReturnInspAbortJob(object aGroup, string aXML)
        {
            TMessageType lMessageType = TXMLOperator.getMessageType(aXML);
            switch (lMessageType)
            {
                case TMessageType.ActionInProcess:
                    if (IsErrorStatusReturn(aXML))
                    {
                        ExecuteInUI(TInspectorControllerAction.GetJobSQLDetail_CannotBeRetrieved, null);
                    }
                    break;
                case TMessageType.ActionError:
                case TMessageType.ActionCompleted:
                    JobGroup lJobGroup = (JobGroup)aGroup;
                    foreach (int lKey in lJobGroup.Jobs.JobCollection.Keys)
                    {
                        InspJob lInspJob = (InspJob)lJobGroup.Jobs[lKey];
                        ExecuteInUI(TInspectorControllerAction.AbortInspect_Completed, lInspJob);
                    }
                    break;
            }
        }

        /// <summary>
        /// Routes a dispatcher reply to the handler for the action that produced it. Actions with
        /// no case here, such as AddGroup or ModifyJobs, have their replies dropped.
        /// </summary>
        private void HanldeXMLReturn(object aCommand, object aMessage, string aXMLReturn)
        {
            TInspectorUIAction lUIAction = (TInspectorUIAction)aCommand;
            switch (lUIAction)
            {
                case TInspectorUIAction.GetGroups:
                    ReturnInspGetGroups(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.ModifyGroup:
                    ReturnInspModifyGroup(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.GetGroupJobs:
                    ReturnInspGetGroupJobs(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.DeleteJobs:
                    ReturnInspDeleteJobs(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.GetJobSQLs:
                    ReturnInspGetJobSQLs(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.RunJob:
                case TInspectorUIAction.RunJobNow:
                    ReturnInspRunJob(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.CreateBMFScript:
                    ReturnCreateBMFScript(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.SendToUIAorAIM:
                    ReturnSendToUIAorAIM(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.AddJob:
                    ReturnInspAddJob(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.GetSQLDetail:
                    ReturnInspGetSQLDetail(aMessage, aXMLReturn);
                    break;
                case TInspectorUIAction.AbortJob:
                    ReturnInspAbortJob(aMessage, aXMLReturn);
                    break;
            }
        }

        /// <summary>
        /// Each UsageStatistics_ helper sends one fixed feature event under the same category
        /// through the shared collector. ProcessUsageStatisticsCollection decides which ones run.
        /// </summary>
        private void UsageStatistics_InspectSGA_CreateBMFScript()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "InspectSGA CreateBMFScript");
        }
        private void UsageStatistics_InspectSGA_Main_Inspect()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Main InspectSGA Inspect");
        }
        private void UsageStatistics_InspectSGA_Main_InspectNow()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Main InspectSGA InspectNow");
        }
        private void UsageStatistics_Workflow_InspectSGA_to_OptimizeIndexes()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Workflow InspectSGA to OptimizeIndexes");
        }
        private void UsageStatistics_Workflow_InspectSGA_to_BatchOptimize_SendJob()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Workflow InspectSGA to BatchOptimize SendJob");
        }
        private void UsageStatistics_Workflow_InspectSGA_to_SQLRewrite()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Workflow InspectSGA to SQLRewrite");
        }
        private void UsageStatistics_Workflow_InspectSGA_to_PlanControl()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Workflow InspectSGA to PlanControl");
        }
        private void UsageStatistics_Workflow_InspectSGA_to_BatchOptimize_SendSQL()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Workflow InspectSGA to BatchOptimize SendSQL");
        }
        /// <summary>
        /// Sent in addition to the Inspect or InspectNow event whenever either run action is
        /// recorded.
        /// </summary>
        private void UsageStatistics_MajorUse_InspectSGA()
        {
            Quest.Tuning.Common.Business.CollectUserStatistics.UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "MajorUse InspectSGA");
        }

        /// <summary>
        /// Synchronous path: builds the command, runs it in the engine and turns the first reply
        /// into a typed result. For example, GetGroups with a JobGroup message sends the group's
        /// XML wrapped as a GetGroups command and, when the engine returns at least two strings,
        /// returns a JobGroups parsed from the first one.
        /// </summary>
        public override object ProcessUIRequest(object aCommand, object aMessage)
        {
            TInspectorUIAction lCommandType = (TInspectorUIAction)aCommand;
            string lArgsXML = "";
            string lOutXML = "";
            // Every possible result holder is created up front, so each case below fills just one
            // of them. lMsgBack starts as a plain object, and that plain object is what comes back
            // for actions with no parsing case.
            JobGroups lGroups = new JobGroups();
            JobGroup lGroup = new JobGroup();
            Jobs lJobs = new Jobs();
            JobSQLs lJobSQLs = new JobSQLs();
            InspJob lJob = new InspJob();
            InspSQL lSQL = new InspSQL();
            object lMsgBack = new object();
            
            switch (lCommandType)
            {
                case TInspectorUIAction.GetGroups:
                case TInspectorUIAction.AddGroup:
                case TInspectorUIAction.ModifyGroup:
                case TInspectorUIAction.DeleteGroup:
                case TInspectorUIAction.GetGroupJobs:
                case TInspectorUIAction.OptimizeJobInQueue:
                case TInspectorUIAction.OptimizeSQLInQueue:
                case TInspectorUIAction.CheckSQLs:
                    // For these actions aMessage must be a JobGroup; its XML becomes the command
                    // payload. Other actions send a Command with no child.
                    lGroup = (JobGroup)aMessage;
                    lArgsXML = lGroup.ToXML();
                    break;
            }
            lOutXML = AttachToXMLCommand(aCommand, lArgsXML.ToString());
            string lLogMessage = string.Format("Controller Output Command: {0}", lOutXML);
            TLogMessage.SendLog(LogCategory.Inspector, lLogMessage);
            // The engine hands back a list of reply strings. The first one is read for the log
            // below, so the list must not be empty.
            List<string> lInXML = ExecuteInEngine(aCommand, aMessage, lOutXML);

            string lMessage = string.Format("Controller Input Result: {0}", lInXML[0].ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);

            // A single reply returns null with no parsing. With two or more replies, parsing below
            // uses only the first.
            if (lInXML.Count == 1)
                return null;

            // Check XML Return
            Exception lError;
            // Every reply is tested as an error, but only AddGroup acts on one: it logs the
            // message, shows a failure box built from rcInspectorUI.FailedToCreateAGroup and the
            // error text, and returns null. For other actions an error reply falls through to
            // normal parsing.
            foreach (string lXMLResult in lInXML)
            {
                lError = isErrorMessage(lXMLResult);
                if (lError != null)
                {
                    switch (lCommandType)
                    {
                        case TInspectorUIAction.AddGroup:
                            TLogMessage.SendError(LogCategory.Tuner, lError.Message);
                            ShowMessage.Error(rcInspectorUI.FailedToCreateAGroup + lError.Message, MessageBoxButtons.OK);
                            return null;
                    }
                }
            }

            switch (lCommandType)
            {
                case TInspectorUIAction.GetGroups:
                    lGroups.Clear();
                    lGroups.LoadFromXML(lInXML[0].ToString());
                    lMsgBack = lGroups;
                    break;
                // For these three actions lGroup is the caller's own message object, assigned
                // above, so LoadFromXML updates that group in place and the same object is
                // returned.
                case TInspectorUIAction.AddGroup:
                case TInspectorUIAction.ModifyGroup:
                case TInspectorUIAction.DeleteGroup:
                    lGroup.LoadFromXML(lInXML[0].ToString());
                    lMsgBack = lGroup;
                    break;
                case TInspectorUIAction.AddJob:
                    lJobs.LoadInspJobsFromXML(lInXML[0].ToString());
                    lMsgBack = lJobs;
                    break;
                case TInspectorUIAction.CheckSQLs:
                    lJobs.LoadInspJobsFromXML(lInXML[0].ToString());
                    lMsgBack = lJobs;
                    break;
                case TInspectorUIAction.ModifyJobs:
                    lJob.LoadFromXML(lInXML[0].ToString());
                    lMsgBack = lJob;
                    break;
                // GetJobSQLs and GetSQLDetail parse the same way. Clear is needed because the
                // loader only appends.
                case TInspectorUIAction.GetJobSQLs:
                    lJobSQLs.Clear();
                    LoadInspJobSQLsFromXML(lInXML[0].ToString(), ref lJobSQLs);
                    lMsgBack = lJobSQLs;
                    break;
                case TInspectorUIAction.GetSQLDetail:
                    lJobSQLs.Clear();
                    LoadInspJobSQLsFromXML(lInXML[0].ToString(), ref lJobSQLs);
                    lMsgBack = lJobSQLs;
                    break;
                case TInspectorUIAction.ModifyJobSQL:
                    lSQL.LoadFromXML(lInXML[0].ToString());
                    lMsgBack = lSQL;
                    break;
            }
            return lMsgBack;
        }

		/// <summary>
		/// No linkup work is done for this controller.
		/// </summary>
		public override object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage)
		{
			return null;
		}

		/// <summary>
		/// Asynchronous path: each request is handed to the dispatcher as one-element arrays
		/// holding a connection profile, the action and the message, plus a flag. AddJob, RunJob,
		/// RunJobNow and SendToUIAorAIM take the profile from the group, so their message must be a
		/// JobGroup; the others pass an empty profile. Only the two run actions pass false for the
		/// flag. Replies come back through ProcessEngineRequest to the Return* handlers, and the
		/// method always returns null.
		/// </summary>
		public override object ProcessUIRequest_Dispatcher(object aCommand, object aMessage)
        {
            JobGroup lGroup;
            TInspectorUIAction lCommandType = (TInspectorUIAction)aCommand;
            switch (lCommandType)
            {
                case TInspectorUIAction.GetGroups:
                    ExecuteInDispatcher(new string[] { "" }, new object[] { TInspectorUIAction.GetGroups }, new object[] { aMessage}, true);
                    break;
                case TInspectorUIAction.AddJob:
                    lGroup = (JobGroup)aMessage;
                    ExecuteInDispatcher(new string[] {lGroup.ConnectionProfile }, new object[] { TInspectorUIAction.AddJob }, new object[] { aMessage}, true);                        
                    break;
                case TInspectorUIAction.GetGroupJobs:
                    ExecuteInDispatcher(new string[] { "" }, new object[] { TInspectorUIAction.GetGroupJobs }, new object[] { aMessage }, true);
                    break;
                case TInspectorUIAction.DeleteJobs:
                    ExecuteInDispatcher(new string[] { "" }, new object[] { TInspectorUIAction.DeleteJobs }, new object[] { aMessage }, true);
                    break;
                case TInspectorUIAction.RunJob:
                    lGroup = (JobGroup)aMessage;
                    ExecuteInDispatcher(new string[] {lGroup.ConnectionProfile }, new object[] { TInspectorUIAction.RunJob }, new object[] { aMessage }, false);
                    break;
                case TInspectorUIAction.RunJobNow:
                    lGroup = (JobGroup)aMessage;
                    ExecuteInDispatcher(new string[] {lGroup.ConnectionProfile }, new object[] { TInspectorUIAction.RunJobNow }, new object[] { aMessage }, false);
                    break;
                case TInspectorUIAction.CreateBMFScript:
                    ExecuteInDispatcher(new string[] { "" }, new object[] { TInspectorUIAction.CreateBMFScript }, new object[] { aMessage }, true);                        
                    break;
                case TInspectorUIAction.SendToUIAorAIM:
                    lGroup = (JobGroup)aMessage;
                    ExecuteInDispatcher(new string[] {lGroup.ConnectionProfile }, new object[] { TInspectorUIAction.SendToUIAorAIM }, new object[] { aMessage }, true);                        
                    break;
                case TInspectorUIAction.GetJobSQLs:
                    ExecuteInDispatcher(new string[] { "" }, new object[] { TInspectorUIAction.GetJobSQLs }, new object[] { aMessage }, true);                        
                    break;
                case TInspectorUIAction.GetSQLDetail:
                    ExecuteInDispatcher(new string[] { "" }, new object[] { TInspectorUIAction.GetSQLDetail }, new object[] { aMessage }, true);                        
                    break;
                // The two SQLab actions send the same workflow command and differ only in the
                // usage event they record first.
                case TInspectorUIAction.OptimizeSQLInSQLab:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    ExecuteInControllerImmediately(TMessageLocation.Workflow, WorkflowControllerCommandType.OptimizeJobSQL, aMessage);
                    break;
                case TInspectorUIAction.OptimizeSQLInSQLabBaseline:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    ExecuteInControllerImmediately(TMessageLocation.Workflow, WorkflowControllerCommandType.OptimizeJobSQL, aMessage);
                    break;
                // The queue actions are not dispatched. After recording usage, the message goes at
                // once to the queue controller.
                case TInspectorUIAction.OptimizeSQLInQueue:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    ExecuteInControllerImmediately(TMessageLocation.Queue, WorkflowControllerCommandType.OptimizeSQLInQueue, aMessage);
                    break;
                case TInspectorUIAction.OptimizeJobInQueue:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    ExecuteInControllerImmediately(TMessageLocation.Queue, WorkflowControllerCommandType.OptimizeJobInQueue, aMessage);
                    break;
                case TInspectorUIAction.AbortJob:
                    AbortAndReturn(TInspectorUIAction.AbortJob, aMessage);
                    break;
            }
            return null;
		}

		/// <summary>
		/// The XML argument is ignored; the only effect is asking the main controller to refresh
		/// its active tab.
		/// </summary>
		public override void ProcessUpdateActiveTab(string aXML)
		{
            ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
		}

		/// <summary>
		/// Handles requests from other controllers. Every case except TerminateProgram returns
		/// null. TerminateProgram allows shutdown only while no job of this controller is in
		/// processing. The workflow hand-over cases first bring the main controller's active tab up
		/// to date.
		/// </summary>
		public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            WorkflowControllerCommandType lCmd = (WorkflowControllerCommandType)aCommand;
            switch (lCmd)
            {
                case WorkflowControllerCommandType.CloseAll:
                    ExecuteInUI(TInspectorControllerAction.CloseAll_Request, null);
                    break;
                case WorkflowControllerCommandType.TerminateProgram:
                    return new WFSProgramTerminate()
                    {
                        MessageFrom = TMessageLocation.Inspector,
                        Message = "",
                        AllowedToTerminate = !IsAnyJobInProcessing_BaseController
                    };
                case WorkflowControllerCommandType.WFSObtainSQLIDWithLoginSchema:
                    // aMessage must be a string here, since it is also cast to serve as the
                    // command XML; the engine's result is discarded.
                    ExecuteInEngine(aCommand, aMessage, (string)aMessage);
                    break;
                case WorkflowControllerCommandType.OptimizeAllSQLInQueue:
                    ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
                    break;
                case WorkflowControllerCommandType.WFSObtainJobIDAndSubmitSGAOptimization:
                    ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
                    // The UI loads the job from the scan message and returns the group to open, or
                    // null. The pending group is reset first, so an earlier hand-over that has not
                    // finished is dropped. If groups are already loaded, ChangeGroup acts at once;
                    // otherwise it runs when GetGroups completes.
                    object lJobToOpen_WJob = ExecuteInUI(TInspectorControllerAction.WF_LoadJobFromScan, aMessage);
                    FInspToOpen = null;
                    if (lJobToOpen_WJob != null)
                    {
                        FInspToOpen = (JobGroup)lJobToOpen_WJob;
                        ChangeGroup();
                    }
                    break;
                case WorkflowControllerCommandType.WFSObtainJobIDAndSQLIDWithLoginSchema:
                    ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
                    object lJobToOpen_WSQL = ExecuteInUI(TInspectorControllerAction.WF_LoadSQLFromScan, aMessage);
                    FInspToOpen = null;
                    if (lJobToOpen_WSQL != null)
                    {
                        FInspToOpen = (JobGroup)lJobToOpen_WSQL;
                        ChangeGroup();
                    }
                    break;
                case WorkflowControllerCommandType.WFSBMFInspectLinkup:
                    ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
                    break;
                case WorkflowControllerCommandType.WFSFlushSharedPoolLinkup:
                    ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
                    break;
                case WorkflowControllerCommandType.WFSPlanControlLinkup:
                    ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.UpdateActiveTab, null);
                    break;                
            }
            return null;
		}

		/// <summary>
		/// Broadcasts are not handled; the result is always null.
		/// </summary>
		public override object ProcessBroadcastRequest(object aCommand, object aMessage)
		{
			return null;
		}

        /// <summary>
        /// Builds the command XML the dispatcher sends for an action. GetGroups and ModifyGroup
        /// expect a JobGroups, GetSQLDetail an InspSQL, AbortJob a Job, and the rest a JobGroup. A
        /// wrong message type throws InvalidCastException. An action without a case produces an
        /// empty string, which is still logged and returned.
        /// </summary>
        public override string ProcessGetXML(object aCommand, object aMessage, BusinessCOMWrapper.TGetXMLType aGetXMLType)
        {
            string lOutXML = "";
            TInspectorUIAction lInspectorUIAction = (TInspectorUIAction)aCommand;

            switch (lInspectorUIAction)
            {
                case TInspectorUIAction.GetGroups:
                    JobGroups lGroups = (JobGroups)aMessage;
                    lOutXML = lGroups.ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.GetGroups, lOutXML);
                    break;
                case TInspectorUIAction.ModifyGroup:            
                    JobGroups lModGroups = (JobGroups)aMessage;
                    lOutXML = lModGroups.ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.ModifyGroup, lOutXML);
                    break;
                case TInspectorUIAction.GetGroupJobs:
                    JobGroup lGetJobGroup = (JobGroup)aMessage;
                    lOutXML = lGetJobGroup.ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.GetGroupJobs, lOutXML);
                    break;
                case TInspectorUIAction.DeleteJobs:
                    JobGroup lDelJob = (JobGroup)aMessage;
                    lOutXML = lDelJob.ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.DeleteJobs, lOutXML);
                    break;
                case TInspectorUIAction.GetJobSQLs:
                    JobGroup lGetSQLJobGroup = (JobGroup)aMessage;
                    lOutXML = lGetSQLJobGroup.ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.GetJobSQLs, lOutXML);
                    break;
                case TInspectorUIAction.AddJob:            
                    JobGroup lAddJobs = (JobGroup)aMessage;
                    lOutXML = lAddJobs.ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.AddJob, lOutXML);
                    break;
                case TInspectorUIAction.RunJob:
                    // When the dispatcher asks for abort XML, the run request's group is sent as
                    // an UpdateAbortedJob command instead of a RunJob command. RunJobNow below
                    // does the same.
                    if (aGetXMLType == BusinessCOMWrapper.TGetXMLType.Abort)
                    {
                        lOutXML = ((JobGroup)aMessage).ToXML();
                        lOutXML = AttachToXMLCommand(TInspectorUIAction.UpdateAbortedJob, lOutXML);
                    }
                    else
                    {
                        lOutXML = ((JobGroup)aMessage).ToXML();
                        lOutXML = AttachToXMLCommand(TInspectorUIAction.RunJob, lOutXML);
                    }                
                    break;
                case TInspectorUIAction.RunJobNow:
                    if (aGetXMLType == BusinessCOMWrapper.TGetXMLType.Abort)
                    {
                        lOutXML = ((JobGroup)aMessage).ToXML();
                        lOutXML = AttachToXMLCommand(TInspectorUIAction.UpdateAbortedJob, lOutXML);
                    }
                    else
                    {
                        lOutXML = ((JobGroup)aMessage).ToXML();
                        lOutXML = AttachToXMLCommand(TInspectorUIAction.RunJobNow, lOutXML);
                    }   
                    break;
                case TInspectorUIAction.GetSQLDetail:
                    lOutXML = ((InspSQL)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.GetSQLDetail, lOutXML);
                    break;
                case TInspectorUIAction.AbortJob:
                    // AttachToXMLCommand has no case for AbortJob, so this command carries only
                    // the Type attribute and no Name.
                    lOutXML = ((Job)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.AbortJob, lOutXML);
                    break;
                case TInspectorUIAction.CreateBMFScript:
                    lOutXML = ((JobGroup)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.CreateBMFScript, lOutXML);
                    break;
                case TInspectorUIAction.SendToUIAorAIM:
                    lOutXML = ((JobGroup)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.SendToUIAorAIM, lOutXML);
                    break;
                case TInspectorUIAction.ChangeGroup:
                    lOutXML = ((JobGroup)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.ChangeGroup, lOutXML);
                    break;
                case TInspectorUIAction.ChangeJob:
                    lOutXML = ((JobGroup)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.ChangeJob, lOutXML);
                    break;
                case TInspectorUIAction.ChangeSQL:
                    lOutXML = ((JobGroup)aMessage).ToXML();
                    lOutXML = AttachToXMLCommand(TInspectorUIAction.ChangeSQL, lOutXML);
                    break;
            }

            string lLogMessage = string.Format("Controller_DIspatcher Output Command: {0}", lOutXML);
            TLogMessage.SendLog(LogCategory.Inspector, lLogMessage);

            return lOutXML;
        }

        /// <summary>
        /// No pre-processing step is needed: both outputs are null.
        /// </summary>
        public override void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage)
        {
            aPreCommand = null;
            aPreMessage = null;
        }

        public override void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn)
        {
        }

        public override void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList)
        {
        }

        public override void ProcessAbortHandle(object aDispatcherList)
        {
        }

        /// <summary>
        /// For AbortJob, each dispatcher whose context group holds a job with the same JobID as any
        /// job in the message group is marked to abort. For example, message jobs {5} against
        /// dispatchers holding {3, 5} and {7} marks only the first. Both aMessage and every
        /// dispatcher Context must be JobGroup instances.
        /// </summary>
        public override void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList)
        {
            TInspectorUIAction lInspectorCommand = (TInspectorUIAction)aCommand;
            List<ADispatcher> lDispatchList = (List<ADispatcher>)aDispatcherList;
            switch (lInspectorCommand)
            {
                case TInspectorUIAction.AbortJob:
                    foreach (ADispatcher lDispatcher in lDispatchList)
                    {
                        JobGroup lDispGroup = (JobGroup)lDispatcher.Context;
                        foreach (int lJobKey in ((JobGroup)aMessage).Jobs.JobCollection.Keys)
                        {
                            foreach (int lKey in lDispGroup.Jobs.JobCollection.Keys)
                            {
                                if (lDispGroup.Jobs.JobCollection[lKey].JobID == ((JobGroup)aMessage).Jobs.JobCollection[lJobKey].JobID)
                                {
                                    lDispatcher.Action = TActionInDispatcher.Abort;
                                    // This break leaves only the innermost loop; the other message
                                    // jobs are still compared, and marking the same dispatcher
                                    // again has no further effect.
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
        }                

        /// <summary>
        /// Logs the finished command, message and reply, then nulls the caller's references through
        /// the ref parameters. All three arguments must be non-null, since ToString is called on
        /// each.
        /// </summary>
        public override void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
            string lMessage = string.Format("ProcessOnCompleteHandle Command: {0}", aCommand.ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);
            lMessage = string.Format("ProcessOnCompleteHandle MessageSend: {0}", aMessage.ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);
            lMessage = string.Format("ProcessOnCompleteHandle MessageReturn: {0}", aXMLReturn.ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);

            aCommand = null;
            aMessage = null;
        }

        public override void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
        }

        /// <summary>
        /// Entry point for dispatcher replies. It logs the command, the sent message and the reply,
        /// routes the reply by action through HanldeXMLReturn, and always returns an empty string.
        /// </summary>
        public override string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn)
        {
            string lMsgRtn = "";
            string lMessage = string.Format("Controller_Dispatcher Command: {0}", aCommand.ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);
            lMessage = string.Format("Controller_Dispatcher MessageSend: {0}", aMessageSend.ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);
            lMessage = string.Format("Controller_Dispatcher MessageReturn: {0}", aMessageReturn.ToString());
            TLogMessage.SendLog(LogCategory.Inspector, lMessage);

            HanldeXMLReturn(aCommand, aMessageSend, aMessageReturn);
            return lMsgRtn;
        }

        /// <summary>
        /// Supplies one TInspEngine as this controller's only engine wrapper.
        /// </summary>
        public override BusinessCOMWrapper.TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM()
		{
            BusinessCOMWrapper.TSQLTuningBaseCOMWrapper lTuneGrp = new TInspEngine();
            return new BusinessCOMWrapper.TSQLTuningBaseCOMWrapper[] { lTuneGrp };
		}

		/// <summary>
		/// Always picks dispatcher queue 0.
		/// </summary>
		public override int ProcessGetDispatcherQueue(object aCommand, object aContext)
		{
			return 0;
		}

        /// <summary>
        /// Always picks engine 0 of the list.
        /// </summary>
        public override int ProcessGetEngineQueue(object aCommand, BusinessCOMWrapper.TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            return 0;
        }

        /// <summary>
        /// Maps an action to the usage events it records; commands that are not TInspectorUIAction
        /// values are ignored. FlushSharedPool and Optimize record nothing. RunJob and RunJobNow
        /// each record two events. SendToUIAorAIM records only when the group's WorkflowDestination
        /// is UIAIndexing.
        /// </summary>
        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
            if (aCommand is TInspectorUIAction)
            {
                TInspectorUIAction lInspectorCommand = (TInspectorUIAction)aCommand;
                switch (lInspectorCommand)
                {
                    case TInspectorUIAction.FlushSharedPool:
                    case TInspectorUIAction.Optimize:
                        break;
                    case TInspectorUIAction.CreateBMFScript:
                        UsageStatistics_InspectSGA_CreateBMFScript();
                        break;
                    case TInspectorUIAction.RunJob:
                        UsageStatistics_InspectSGA_Main_Inspect();
                        UsageStatistics_MajorUse_InspectSGA();
                        break;
                    case TInspectorUIAction.RunJobNow:
                        UsageStatistics_InspectSGA_Main_InspectNow();
                        UsageStatistics_MajorUse_InspectSGA();
                        break;
                    case TInspectorUIAction.SendToUIAorAIM:
                        if (aMessage != null && aMessage is JobGroup && ((JobGroup)aMessage).WorkflowDestination == TMessageLocation.UIAIndexing)
                        {
                            UsageStatistics_Workflow_InspectSGA_to_OptimizeIndexes();
                        }
                        break;
                    case TInspectorUIAction.OptimizeJobInQueue:
                        UsageStatistics_Workflow_InspectSGA_to_BatchOptimize_SendJob();
                        break;
                    case TInspectorUIAction.OptimizeSQLInSQLab:
                        UsageStatistics_Workflow_InspectSGA_to_SQLRewrite();
                        break;
                    case TInspectorUIAction.OptimizeSQLInSQLabBaseline:
                        UsageStatistics_Workflow_InspectSGA_to_PlanControl();
                        break;
                    case TInspectorUIAction.OptimizeSQLInQueue:
                        UsageStatistics_Workflow_InspectSGA_to_BatchOptimize_SendSQL();
                        break;
                }
            }
        }
    }
}
