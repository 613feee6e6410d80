/*
 * Runs an add-job wizard that builds an InspJob for either a snapshot job or a session-monitor
 * job. BeforeInitializeComponent creates every page control, CreateWizardMenuItem lays out the six
 * snapshot pages at first load, and setting InspectorType rebuilds the six pages for the chosen
 * type. Moving between pages and clicking Finish both read all pages back through
 * GetNewInspectorJobInfo; Finish then checks the connection profile, job name, order-by columns,
 * session ID and times before accepting. The DBAccessHelper is created lazily from the connection
 * profile and disposed with the form, and Shown and FormClosing send paired feature enter and exit
 * events through the shared FFeatureToken.
 */
using System;
using System.Windows.Forms;
using Quest.Tuning.Common;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Inspector
{
	public class frmAddInspectorWizard : frmWizardUI 
	{
    /// <summary>
    /// Read by the DBAccessHelper getter when it first creates the helper, so it must be set before
    /// that getter is used.
    /// </summary>
    private string FConnProfile;
    private TInspDBAccessHelper FDBAccessHelper = null;
    private string FCurrentSchema;

    /// <summary>
    /// Replaced by a fresh job on every page change and on Finish, and may be null after those
    /// calls when no SQL type was selected.
    /// </summary>
    public InspJob NewInspectorJob = new InspJob();
    private TInspJobType FInspectorType = TInspJobType.SnapShot;

    /// <summary>
    /// Fields for all ten page controls; the snapshot and monitor pages all exist at once, and
    /// RebuildWizardMenu picks six of them for the current job type.
    /// </summary>
    ucAddInspectorWizardDescCtrl AddInspectorWizardDescCtrl = null;
    ucAddInspectorWizardGeneralInformationCtrl AddInspectorWizardGeneralInformationCtrl = null;
    ucAddInspectorWizardSnapshotCollectingCriteria AddInspectorWizardSnapshotCollectingCriteria = null;
    ucAddInspectorWizardSnapshotSQLFilter AddInspectorWizardSnapshotSQLFilter = null;
    ucAddInspectorWizardSnapshotCollectionTime AddInspectorWizardSnapshotCollectionTime = null;
    ucAddInspectorWizardDisplayColumn AddInspectorWizardDisplayColumn = null;
    ucAddInspectorWizardOrderBy AddInspectorWizardOrderBy = null;
    ucAddInspectorWizardMonitorSessionCriteria AddInspectorWizardMonitorSessionCriteria = null;
    ucAddInspectorWizardMonitorSQLFilter AddInspectorWizardMonitorSQLFilter = null;
    ucAddInspectorWizardMonitorCollectionTime AddInspectorWizardMonitorCollectionTime = null;

    /// <summary>
    /// Returned by the feature enter event in the Shown handler and passed back with the exit event
    /// on closing.
    /// </summary>
    Guid FFeatureToken;

    public frmAddInspectorWizard(string aConnProfile )
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        // Must come before the two Init calls below, because they read DBAccessHelper, whose
        // getter builds the helper from this profile.
        AddJobConnectionProfile = aConnProfile;//see Note below
        AddInspectorWizardDisplayColumn.InitDisplayColumnsPage(DBAccessHelper);
        AddInspectorWizardSnapshotCollectingCriteria.InitSnapshotCollectingCriteria(DBAccessHelper);     

        this.Text = rcInspectorUI.AddInspectSGAJob;
        Cursor = Cursors.Default;

        //initialize Cancel and OK(Finish) buttons
        AcceptButton = ucWizardCommonBtnControl1.btnFinish;
        CancelButton = ucWizardCommonBtnControl1.btnCancel;
      }
      catch (Exception err)
      {
        // Callers receive a plain Exception that carries only the message of the one caught here.
        throw new Exception(err.Message);
      }
    }

    #region TPasswordsOrge member
    /// <summary>
    /// Assigning a value always rebuilds the wizard menu, even if the type is unchanged.
    /// </summary>
    public TInspJobType InspectorType
    {
      get { return FInspectorType; }

      set
      {
        FInspectorType = value;

        //layout for snap shot job
        RebuildWizardMenu();        
      }
    }

    /** TONBS00014259	<TUNING> Could not open the SGA studio (using the Add job wizard), when the user without the create privilege, since the database created in the initialized scripts*/
    /// <summary>
    /// set the real schema name and user name
    /// Note:First of all, should construct the DBAccessHelper object
    /// </summary>
    public string AddJobConnectionProfile
    {
      get { return FConnProfile; }
      // If the helper already exists, the new profile is pushed into it so the helper and the form
      // agree on the connection.
      set 
      { 
        FConnProfile = value; 
        if (FDBAccessHelper != null)
        {
          FDBAccessHelper.ConnProfileStr = value;
        }
      }
    }

    public TInspDBAccessHelper DBAccessHelper
    {
      // Builds the helper from FConnProfile on first read only; later changes reach it through the
      // AddJobConnectionProfile setter instead.
      get
      {
        if (FDBAccessHelper == null)
        {
          FDBAccessHelper = new TInspDBAccessHelper(this.FConnProfile);//special
        }
        return FDBAccessHelper;
      }
    }

    public bool ActivateByUser
    {
      get
      {
        // True only for snapshot jobs whose collection-time page asks for it; a session-monitor
        // job always gives false, matching GetNewInspectorJobInfo, which stores false for that
        // type.
        return (InspectorType == TInspJobType.SnapShot) && AddInspectorWizardSnapshotCollectionTime.ActivateByUser  ;       
      }
    }

    #endregion TPasswordsOrge member

    /// <summary>
    /// Fills the menu with the same six snapshot pages that RebuildWizardMenu builds for a snapshot
    /// job, appending each through AddWizardMenuItem; any error is shown in a message box rather
    /// than thrown.
    /// </summary>
    protected override void CreateWizardMenuItem()
    {
      //for first load when no job type is specified
      try
      {
        base.CreateWizardMenuItem();

        WizardMenuItem wmi = new WizardMenuItem();
        wmi.HeaderCaption = rcInspectorUI.OverviewOfInspectSGA;
        wmi.HeaderDesc = ""; 
        wmi.ItemName = rcInspectorUI.Description;
        wmi.UserControl = AddInspectorWizardDescCtrl;
        AddWizardMenuItem(wmi);

        wmi.HeaderCaption = rcInspectorUI.SelectSQLToCollect;
        wmi.HeaderDesc = rcInspectorUI.SelectPreviouslyExecutedOrCurrentlyRunningSQLAndEnterAName;
        wmi.ItemName = rcInspectorUI.GeneralInformation;
        wmi.UserControl = AddInspectorWizardGeneralInformationCtrl;
        AddWizardMenuItem(wmi);

        wmi.HeaderCaption = rcInspectorUI.SelectNumberOfRecordsAndTheStatisticsUsed;
        wmi.HeaderDesc = rcInspectorUI.SelectHowManyRecordsToCollectAndTheStatisticsToUseForCollectingTheRecords;
        wmi.ItemName = rcInspectorUI.CollectingCriteria;
        wmi.UserControl = AddInspectorWizardSnapshotCollectingCriteria;
        AddWizardMenuItem(wmi);

        wmi.HeaderCaption = rcInspectorUI.SelectSQLTypeAndConnectionInformation;
        wmi.HeaderDesc = rcInspectorUI.SelectTheTypeOfSQLStatementsAndConnectionInformation;
        wmi.ItemName = rcInspectorUI.SQLFilter;
        wmi.UserControl = AddInspectorWizardSnapshotSQLFilter;
        AddWizardMenuItem(wmi);

        wmi.HeaderCaption = rcInspectorUI.SelectCollectionTime;
        wmi.HeaderDesc = rcInspectorUI.SelectWhenToCollectTheSQLStatements;
        wmi.ItemName = rcInspectorUI.CollectionTime;
        wmi.UserControl = AddInspectorWizardSnapshotCollectionTime;
        AddWizardMenuItem(wmi);

        wmi.HeaderCaption = rcInspectorUI.SelectStatisticToDisplay;
        wmi.HeaderDesc = rcInspectorUI.SelectTheStatisticThatYouWantToRetrieveFromTheSGA;
        wmi.ItemName = rcInspectorUI.Statistics;
        wmi.UserControl = AddInspectorWizardDisplayColumn;
        AddWizardMenuItem(wmi);
        
      }
      catch (Exception err)
      {
        MessageBox.ShowMessage.Error(err.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Creates all ten page controls up front so either job type can be shown without recreating
    /// pages. The snapshot criteria, snapshot SQL filter and monitor session criteria pages get the
    /// shared FWizardModule layout key, the same key ResetDefaultLayout resets. Errors while
    /// creating are shown, and the assignments after the catch still run.
    /// </summary>
    protected override void BeforeInitializeComponent()
    {
      try
      {
        base.InitializeComponent();
        IsShowFirstPage = TParaInspector.Instance.ShowAddJobDesc;

        AddInspectorWizardDescCtrl = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardDescCtrl();
        AddInspectorWizardGeneralInformationCtrl = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardGeneralInformationCtrl();
        AddInspectorWizardSnapshotCollectingCriteria = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardSnapshotCollectingCriteria();
        AddInspectorWizardSnapshotSQLFilter = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardSnapshotSQLFilter();
        AddInspectorWizardSnapshotCollectionTime = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardSnapshotCollectionTime();
        AddInspectorWizardDisplayColumn = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardDisplayColumn();
        AddInspectorWizardOrderBy = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardOrderBy();
        AddInspectorWizardMonitorSessionCriteria = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardMonitorSessionCriteria();
        AddInspectorWizardMonitorSQLFilter = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardMonitorSQLFilter();
        AddInspectorWizardMonitorCollectionTime = new Quest.Tuning.Oracle.Inspector.ucAddInspectorWizardMonitorCollectionTime();
      }
      catch (Exception err)
      {
        MessageBox.ShowMessage.Error(err.Message, MessageBoxButtons.OK);  
      }

      AddInspectorWizardMonitorSessionCriteria.CurrentModule = FWizardModule;
      AddInspectorWizardSnapshotCollectingCriteria.CurrentModule = FWizardModule;
      AddInspectorWizardSnapshotSQLFilter.CurrentModule = FWizardModule;

      AddInspectorWizardDisplayColumn.GroupControlOrderByTitle = rcInspectorUI.Title_WizardGroupControlDisplayColumn;

    }

    protected override void AfterInitializeComponent()
    {
    }

    /// <summary>
    /// One layout key shared by the pages that save their layout and by the static
    /// ResetDefaultLayout.
    /// </summary>
    static readonly TOracleCommon.Layouts FWizardModule = TOracleCommon.Layouts.AddInspectorJob;
    
    /// <summary>
    /// Replaces the menu with the six pages for FInspectorType, then rebuilds links and controls,
    /// loads every page and selects page 1. Drawing is suspended for the whole rebuild, and
    /// ResumeLayoutCascade sits outside the try so layout resumes even after an error is shown.
    /// </summary>
    private void RebuildWizardMenu()
    {
      //suspend drawing
      TCommon.SuspendLayoutCascade(this);

      try
      {
        // A new array on every rebuild; ten slots are allocated but only indexes 0 to 5 are
        // filled, and MenuItemCount tells the base how many are used.
        FWizardMenuItems = new WizardMenuItem[10]; //allow up to 10 wizard menu items

        WizardMenuItem wmi = new WizardMenuItem();


        // A type other than SnapShot or SessionMonitor fills no slot and leaves MenuItemCount as
        // it was.
        if (FInspectorType == TInspJobType.SnapShot)
        {
          wmi.HeaderCaption = rcInspectorUI.OverviewOfInspectSGA;
          wmi.HeaderDesc = ""; 
          wmi.ItemName = rcInspectorUI.Description;
          wmi.UserControl = AddInspectorWizardDescCtrl;
          FWizardMenuItems[0] = wmi;

          // Index 1 is General Information in both branches; BeforeClickFinish and
          // BeforeClickMenuItem jump back to it when the job name is blank.
          wmi.HeaderCaption = rcInspectorUI.SelectSQLToCollect;
          wmi.HeaderDesc = rcInspectorUI.SelectPreviouslyExecutedOrCurrentlyRunningSQLAndEnterAName; 
          wmi.ItemName = rcInspectorUI.GeneralInformation;
          wmi.UserControl = AddInspectorWizardGeneralInformationCtrl;
          FWizardMenuItems[1] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectNumberOfRecordsAndTheStatisticsUsed;
          wmi.HeaderDesc = rcInspectorUI.SelectHowManyRecordsToCollectAndTheStatisticsToUseForCollectingTheRecords;
          wmi.ItemName = rcInspectorUI.CollectingCriteria;
          wmi.UserControl = AddInspectorWizardSnapshotCollectingCriteria;
          FWizardMenuItems[2] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectSQLTypeAndConnectionInformation;
          wmi.HeaderDesc = rcInspectorUI.SelectTheTypeOfSQLStatementsAndConnectionInformation; 
          wmi.ItemName = rcInspectorUI.SQLFilter;
          wmi.UserControl = AddInspectorWizardSnapshotSQLFilter;
          FWizardMenuItems[3] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectCollectionTime;
          wmi.HeaderDesc = rcInspectorUI.SelectWhenToCollectTheSQLStatements; 
          wmi.ItemName = rcInspectorUI.CollectionTime;
          wmi.UserControl = AddInspectorWizardSnapshotCollectionTime;
          FWizardMenuItems[4] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectStatisticToDisplay;
          wmi.HeaderDesc = rcInspectorUI.SelectTheStatisticThatYouWantToRetrieveFromTheSGA;
          wmi.ItemName = rcInspectorUI.Statistics;
          wmi.UserControl = AddInspectorWizardDisplayColumn;
          FWizardMenuItems[5] = wmi;

          MenuItemCount =   6;
        }
        else if (FInspectorType == TInspJobType.SessionMonitor)
        {
          // Indexes 0, 1 and 5 match the snapshot layout; only indexes 2 to 4 swap to the monitor
          // session criteria, SQL filter and collection time pages.
          wmi.HeaderCaption = rcInspectorUI.OverviewOfInspectSGA;
          wmi.HeaderDesc = ""; 
          wmi.ItemName = rcInspectorUI.Description;
          wmi.UserControl = AddInspectorWizardDescCtrl;
          FWizardMenuItems[0] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectSQLToCollect;
          wmi.HeaderDesc = rcInspectorUI.SelectPreviouslyExecutedOrCurrentlyRunningSQLAndEnterAName;          
          wmi.ItemName = rcInspectorUI.GeneralInformation;
          wmi.UserControl = AddInspectorWizardGeneralInformationCtrl;
          FWizardMenuItems[1] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectSessionToMonitor;
          wmi.HeaderDesc = rcInspectorUI.SelectWhatSQLActivityYouWantToMonitor;
          wmi.ItemName = rcInspectorUI.SessionCriteria;
          wmi.UserControl = AddInspectorWizardMonitorSessionCriteria;
          FWizardMenuItems[2] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectSQLType;
          wmi.HeaderDesc = rcInspectorUI.SelectTheTypeOfSQLStatementToRetrieve;
          wmi.ItemName = rcInspectorUI.SQLFilter;
          wmi.UserControl = AddInspectorWizardMonitorSQLFilter;
          FWizardMenuItems[3] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectCollectionTime;
          wmi.HeaderDesc = rcInspectorUI.SelectWhenHowLongAndHowOftenToCollectTheSQL;
          wmi.ItemName = rcInspectorUI.CollectionTime;
          wmi.UserControl = AddInspectorWizardMonitorCollectionTime;
          FWizardMenuItems[4] = wmi;

          wmi.HeaderCaption = rcInspectorUI.SelectStatisticToDisplay;
          wmi.HeaderDesc = rcInspectorUI.SelectTheStatisticThatYouWantToRetrieveFromTheSGA;
          wmi.ItemName = rcInspectorUI.Statistics;
          wmi.UserControl = AddInspectorWizardDisplayColumn;
          FWizardMenuItems[5] = wmi;

          MenuItemCount =   6;
        }

        //alias for the wizard pages
        BuildWizardMenuLink();
        AddWizardControl();

        //masure for all pages are prescreened.
        ForceLoadAllAddedControls(false);

        // Opens General Information rather than the description page at index 0.
        OnClickMenuItem(1, true);

        //tabIndex is used to refresh the dock panel
        foreach (ucWizardMenuItem wmiLink in FWizardItemLinkArray)
        {
          Control ctr = (Control)wmiLink;
          // Setting TabIndex to the vertical position orders the links top to bottom; for example,
          // a link at Top 40 gets TabIndex 40 and comes after one at Top 20.
          ctr.TabIndex = ctr.Top;
        }
                    
      }
      catch (Exception eh)
      {
        MessageBox.ShowMessage.Error(eh.Message, MessageBoxButtons.OK);
      }

      TCommon.ResumeLayoutCascade(this);
    }

    /// <summary>
    /// Runs the checks in a fixed order and stops at the first failure, which opens the matching
    /// page, shows a message, sets DialogResult to None so the dialog stays open and returns false.
    /// Pages are 1 general information, 2 collecting or session criteria, 3 SQL filter, 4
    /// collection time.
    /// </summary>
    public override bool BeforeClickFinish()
    {
      try
      {
        bool validOrderColSettings = true;
        // A nonzero result means the profile failed validation; the wizard stays open without
        // building the job.
        if (TConnectionManager.IsConnectionProfileValid(new string[]{AddJobConnectionProfile}, TBaseCommon.ProductModule.Inspector) != 0)
        {
          DialogResult = DialogResult.None;
          return false;
        }

        // GetNewInspectorJobInfo returns null after showing its own message when no SQL type is
        // selected. The wizard then shows the SQL filter page and stays open.
        NewInspectorJob = GetNewInspectorJobInfo();
        // GetNewInspectorJobInfo has already shown its message, so this only moves to the SQL
        // filter page.
        if (NewInspectorJob == null) { this.OnClickMenuItem(3, true); DialogResult = DialogResult.None; return false; }
        if (NewInspectorJob != null)
        {
          //check #1, whether job name blank or not 
          if (NewInspectorJob.InspName.Trim() == String.Empty)
          {
            validOrderColSettings = false;
            this.OnClickMenuItem(1, true);
            MessageBox.ShowMessage.Error(rcInspectorUI.EnterTheJobNameBeforeClickingFinish, rcInspectorUI.NoJobNameWasEntered, MessageBoxButtons.OK);

            DialogResult = DialogResult.None;
            return validOrderColSettings;
          }

          // A job whose type is None skips the order-by, session and time checks and only needs a
          // name.
          if (NewInspectorJob.InspType != TInspJobType.None)//skip some checkes for the first load
          {
            if (NewInspectorJob.OrderByColName != null)
            {
              // A snapshot job limited to the top N rows needs at least one order-by column; for
              // example, TopSQL 10 with zero columns fails here, while TopSQL -1 skips this check.
              if ((NewInspectorJob.InspType == TInspJobType.SnapShot) && (NewInspectorJob.TopSQL != -1) && (NewInspectorJob.OrderByColName.Count <= 0))
              {
                validOrderColSettings = false;
                this.OnClickMenuItem(2, true);
                MessageBox.ShowMessage.Error(rcInspectorUI.RunTimeStatisticsShouldHaveColumnSToBeSelectedForTopNRecordsAndTopNOfTheRecords, MessageBoxButtons.OK);

                DialogResult = DialogResult.None;
                return validOrderColSettings;
              }
            }

            //#2, verifying the session id if any
            if ((NewInspectorJob.InspType == TInspJobType.SessionMonitor) && (InspJob.IntToBool(NewInspectorJob.BySessionID) == true))
            {
              // Reached only when the monitor job is set to select by session ID; a blank or
              // whitespace-only ID fails.
              if (NewInspectorJob.SessionID.Trim() == string.Empty)
              {
                validOrderColSettings = false;
                this.OnClickMenuItem(2, true);
                MessageBox.ShowMessage.Error(rcInspectorUI.SessionIDShouldBeSelectedForMonitoringTheInspectSGAJobBySessionIDSID, MessageBoxButtons.OK);
                DialogResult = DialogResult.None;
                return validOrderColSettings;
              }
            }
            //#3, checking the valid finish time 
            if (NewInspectorJob.InspType == TInspJobType.SessionMonitor)
            {
              DateTime theEndTime;
              theEndTime = NewInspectorJob.EndAt;

              // An end time equal to the current moment counts as already passed.
              if (theEndTime <= System.DateTime.Now)
              {              
                validOrderColSettings = false;
                this.OnClickMenuItem(4, true);
                MessageBox.ShowMessage.Error(rcInspectorUI.TheSelectedInspectTimeIsPassed, MessageBoxButtons.OK);

                DialogResult = DialogResult.None;
                return validOrderColSettings;
              }
            }
            else if (NewInspectorJob.InspType == TInspJobType.SnapShot)
            {
              DateTime theInspTime;
              theInspTime = NewInspectorJob.SnapshotTime;
              // An ad hoc snapshot skips the time check; a scheduled one needs a snapshot time
              // later than now.
              if ((InspJob.IntToBool(NewInspectorJob.AdHocSnapshot) == false) && (theInspTime <= System.DateTime.Now))
              {              
                validOrderColSettings = false;
                this.OnClickMenuItem(4, true);
                MessageBox.ShowMessage.Error(rcInspectorUI.TheSelectedInspectTimeIsPassed, MessageBoxButtons.OK);

                DialogResult = DialogResult.None;
                return validOrderColSettings;
              }
            }
          }
        }

        //save data in session monitor page
        if (AddInspectorWizardMonitorSessionCriteria != null)
        {
          // Runs only after every check has passed, so the session criteria layout is saved only
          // for an accepted job.
          AddInspectorWizardMonitorSessionCriteria.SaveLayout();
        }

        return (null != NewInspectorJob) && validOrderColSettings;
      }
      catch (Exception err)
      {
        MessageBox.ShowMessage.Error(err.Message, MessageBoxButtons.OK);
      }
      // Reached only when an exception was caught and shown; Finish is refused.
      return false;
    }

		/// <summary>
    /// Collects the job settings entered on the wizard pages into a new InspJob.
    /// Returns null when no SQL type was selected.
    /// </summary>
    /// <returns></returns>
    public InspJob GetNewInspectorJobInfo()
    {
      // Reads every page, whatever page the user is on, so the result reflects the current state
      // of all the controls.
      InspJob _newInspectorJob;
      _newInspectorJob = new InspJob();

      try
      {
        //job info 
        _newInspectorJob.InspType = AddInspectorWizardGeneralInformationCtrl.JobType;
        _newInspectorJob.InspName = AddInspectorWizardGeneralInformationCtrl.JobName;
        _newInspectorJob.InspDesc = AddInspectorWizardGeneralInformationCtrl.JobDesc;
        _newInspectorJob.AutoSendToOptimizer = InspJob.BoolToInt(AddInspectorWizardGeneralInformationCtrl.IsAutoSendToOptimizer);

            //new added disaply column 
        _newInspectorJob.DisplayColName = AddInspectorWizardDisplayColumn.JobDisplayColumn;
        _newInspectorJob.DisplayColType = AddInspectorWizardDisplayColumn.JobDisplayColumnDataType;

        // Uses the job type selected on the General Information page, not the InspectorType
        // property, to decide which pages to read.
        if (AddInspectorWizardGeneralInformationCtrl.JobType == TInspJobType.SnapShot)
        {
          _newInspectorJob.TopSQL = AddInspectorWizardSnapshotCollectingCriteria.JobTopSQL;      
          _newInspectorJob.OrderByColName = AddInspectorWizardSnapshotCollectingCriteria.JobOrderByName;
          _newInspectorJob.OrderByColOrder = AddInspectorWizardSnapshotCollectingCriteria.JobOrderByOrder;

          //sql type : ignore internal sql or not
          _newInspectorJob.IgnoreInternalSQL = InspJob.BoolToInt(AddInspectorWizardSnapshotSQLFilter.IsSelectedIgnoreInternalSQL);

          //sql type : collect all the sql statments(previously and currently) or not
          _newInspectorJob.AllSQL = InspJob.BoolToInt(AddInspectorWizardSnapshotSQLFilter.IsSelectedAllSQL);

          // An empty type string means no SQL type box was ticked; the message is shown here, and
          // the null return tells callers to stop.
          if (AddInspectorWizardSnapshotSQLFilter.JobSQLType != "") //at least has one selected
          {
            _newInspectorJob.SQLType = AddInspectorWizardSnapshotSQLFilter.JobSQLType;
          }
          else
          {
            MessageBox.ShowMessage.Error(rcInspectorUI.NoSQLTypeSelected, MessageBoxButtons.OK);
            return null;
          }
          _newInspectorJob.ConnSchema = AddInspectorWizardSnapshotSQLFilter.JobSchema;
          _newInspectorJob.ConnUser = AddInspectorWizardSnapshotSQLFilter.JobUser;
          _newInspectorJob.ConnModule = AddInspectorWizardSnapshotSQLFilter.JobConnModule;
          _newInspectorJob.ActivateByUser = AddInspectorWizardSnapshotCollectionTime.ActivateByUser;
          _newInspectorJob.AdHocSnapshot = InspJob.BoolToInt(AddInspectorWizardSnapshotCollectionTime.AdHocSnapshot);
          _newInspectorJob.SnapshotTime = AddInspectorWizardSnapshotCollectionTime.SnapshotTime;
        }
        else
        {
          // -1 marks a monitor job as not limited to top N rows, which also makes
          // BeforeClickFinish skip the order-by column check.
          _newInspectorJob.TopSQL = -1;        

          //sql type : ignore internal sql or not
          _newInspectorJob.IgnoreInternalSQL = InspJob.BoolToInt(AddInspectorWizardMonitorSQLFilter.IsSelectedIgnoreInternalSQL);

          //sql type : collect all the sql statments(previously and currently) or not
          _newInspectorJob.AllSQL = InspJob.BoolToInt(AddInspectorWizardMonitorSQLFilter.IsSelectedAllSQL);

          if (AddInspectorWizardMonitorSQLFilter.JobSQLType != "") //at least has one selected
          {
            _newInspectorJob.SQLType = AddInspectorWizardMonitorSQLFilter.JobSQLType;
          }
          else
          {
            MessageBox.ShowMessage.Error(rcInspectorUI.NoSQLTypeSelected, MessageBoxButtons.OK);
            return null;
          }

          // A monitor job is never left for the user to start: it runs in its own time window.
          _newInspectorJob.ActivateByUser = false;
          _newInspectorJob.AdHocSnapshot = InspJob.BoolToInt(false); //always false, in such case will not use this                                           
          _newInspectorJob.Duration = AddInspectorWizardMonitorCollectionTime.Duration;
          _newInspectorJob.StartAt = AddInspectorWizardMonitorCollectionTime.StartAt;
          _newInspectorJob.EndAt = AddInspectorWizardMonitorCollectionTime.EndAt;
          _newInspectorJob.Interval = AddInspectorWizardMonitorCollectionTime.Interval;
          _newInspectorJob.WholeServer = InspJob.BoolToInt(AddInspectorWizardMonitorSessionCriteria.IsSelectWholeServer);
          _newInspectorJob.BySessionID = InspJob.BoolToInt(AddInspectorWizardMonitorSessionCriteria.IsSelectSessionID);
          _newInspectorJob.ConnectionIdentity = InspJob.BoolToInt(AddInspectorWizardMonitorSessionCriteria.IsSelectConnectionIdentity);

          // Session ID and connection identity fields are copied only when their option is
          // selected; otherwise they keep the values of a new InspJob.
          if (InspJob.IntToBool(_newInspectorJob.BySessionID, false) == true)
          {
            _newInspectorJob.SessionID = AddInspectorWizardMonitorSessionCriteria.JobSelectedSessionID;
          }
          if (InspJob.IntToBool(_newInspectorJob.ConnectionIdentity, false) == true)
          {
            _newInspectorJob.SchemaName = AddInspectorWizardMonitorSessionCriteria.JobSchemaName;
            _newInspectorJob.OraUserName = AddInspectorWizardMonitorSessionCriteria.JobUserName;
            _newInspectorJob.OSUser = AddInspectorWizardMonitorSessionCriteria.JobOSUser;
            _newInspectorJob.Terminal = AddInspectorWizardMonitorSessionCriteria.JobTerminal;
            _newInspectorJob.ProgramName = AddInspectorWizardMonitorSessionCriteria.JobProgram;
            _newInspectorJob.Module = AddInspectorWizardMonitorSessionCriteria.JobModule;
            _newInspectorJob.Action = AddInspectorWizardMonitorSessionCriteria.JobAction;
          }
        }
        return _newInspectorJob;
      }
      catch (Exception err)
      {
        Quest.Tuning.MessageBox.ShowMessage.Error(err.Message, MessageBoxButtons.OK);
      }
      // After a caught exception the message is shown and the partly filled job is returned, not
      // null, so callers continue with it.
      return _newInspectorJob;
    }

    private void frmAddInspectorWizard_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Pairs with the enter event sent in the Shown handler, using the token that call returned.
    /// </summary>
    private void frmAddInspectorWizard_FormClosing(object sender, FormClosingEventArgs e)
    {
      UserStatisticsCollector.Instance.SendFeatureExitEvent(this.FFeatureToken, "InspectSGA", "AddInspectSGAJob");
    }

    /// <summary>
    /// helper file
    /// </summary>
    private void initHelp()
    {
      // Logs an error and gives up when the help provider has not been created, leaving the form
      // without help topics.
      if (this.hpInspector == null)
      {
        TLogMessage.SendError(LogCategory.MethodInvocationError, "HelpProvide is null");
        return;
      }

      hpInspector.HelpNamespace = TOracleCommon.GetOracleHelpFile();
      THelpFile.AssignHelpTopic(hpInspector, this, HelpTopics.InspAgt_AddInspectorWizard);

      // The description page gets the same help topic as the form itself.
      THelpFile.AssignHelpTopic(hpInspector, this.AddInspectorWizardDescCtrl, HelpTopics.InspAgt_AddInspectorWizard);
    }

    private void frmAddInspectorWizard_Shown(object sender, EventArgs e)
    {
      // Sent on Shown rather than Load, so the token exists once the form is visible, before the
      // closing handler uses it.
      FFeatureToken = UserStatisticsCollector.Instance.SendFeatureEnterEvent("InspectSGA", "AddInspectSGAJob");

      initHelp();
      // The description page is visible only when the ShowAddJobDesc setting showed the first
      // page; otherwise focus goes to General Information.
      if (AddInspectorWizardDescCtrl.Visible)
      {
        this.AddInspectorWizardDescCtrl.Focus();
      }
      else
      {
        this.AddInspectorWizardGeneralInformationCtrl.Focus();
      }

    }

    /// <summary>
    /// Resets the saved layouts of the three pages that use FWizardModule and always returns true.
    /// </summary>
    public static bool ResetDefaultLayout()
	  {
     ucAddInspectorWizardMonitorSessionCriteria.ResetDefaultLayout(FWizardModule);
     ucAddInspectorWizardSnapshotCollectingCriteria.ResetDefaultLayout(FWizardModule);
     ucAddInspectorWizardSnapshotSQLFilter.ResetDefaultLayout(FWizardModule);
      

		  return true;
	  }

    
    /// <summary>
    /// Moving to any page but General Information rebuilds NewInspectorJob and blocks the move
    /// while the job name is blank. It is skipped while the handle does not exist or the wizard is
    /// initializing. A null job, from an empty SQL type, does not block the move, although
    /// GetNewInspectorJobInfo has already shown its message.
    /// </summary>
    public override bool BeforeClickMenuItem(int aItemNumber)
    {
      if (IsHandleCreated && !IsInitializing && aItemNumber != 1)
      {
        NewInspectorJob = GetNewInspectorJobInfo();
        if (NewInspectorJob != null && NewInspectorJob.InspName.Trim() == String.Empty)
        {
          //#1, Job name is NULL
          this.OnClickMenuItem(1, true);
          MessageBox.ShowMessage.Error(rcInspectorUI.NoJobNameWasEntered, MessageBoxButtons.OK);
          DialogResult = DialogResult.None;
          return false;
        }
      }
      return true;

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        if (FDBAccessHelper != null)
        {
          FDBAccessHelper.Dispose();
          // Nulling the field means a later read of DBAccessHelper would build a new helper
          // instead of using the disposed one.
          FDBAccessHelper = null;
        }
      }
      base.Dispose(disposing);
    }
               

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Creates the help provider that initHelp needs and wires the Load, Shown and FormClosing
    /// handlers.
    /// </summary>
    protected override void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddInspectorWizard));
      this.hpInspector = new System.Windows.Forms.HelpProvider();
      this.SuspendLayout();
      // 
      // frmAddInspectorWizard
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(707, 449);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmAddInspectorWizard";
      this.ShowIcon = true;
      this.Load += new System.EventHandler(this.frmAddInspectorWizard_Load);
      this.Shown += new EventHandler(this.frmAddInspectorWizard_Shown);
      this.FormClosing += new FormClosingEventHandler(this.frmAddInspectorWizard_FormClosing);

      this.ResumeLayout(false);
    }
    private HelpProvider hpInspector;
  }
}
