/*
 * Defines states and requests for a controller, grouped per operation. Several groups run from a
 * _Wait member through an in-progress member to _Completed. GetGroups, ModifyGroup, GetJobs,
 * DeleteJobs, InspectJobs, GetJobSQLs and GetJobSQLDetail also end with _CannotBeRetrieved and
 * _CannotDispatchToRetrieve. No member has an explicit value, so each takes its declaration
 * position, from GetGroups_Wait at 0 to InspectJobs_UpdateGroupContainer at 58.
 */
using System.Collections.Generic;

namespace Quest.Tuning.Oracle.Inspector
{
    public enum TInspectorControllerAction
    {   /// <summary>
        /// Wait GetGroups
        /// </summary>
        GetGroups_Wait,
        /// <summary>
        /// GetGroups Updating
        /// </summary>
        GetGroups_Updating,
        /// <summary>
        /// GetGroups Completed
        /// </summary>
        GetGroups_Completed,
        GetGroups_CannotBeRetrieved,
        GetGroups_CannotDispatchToRetrieve,


        ModifyGroup_Wait,
        ModifyGroup_Updating,
        ModifyGroup_Completed,
        ModifyGroup_CannotBeRetrieved,
        ModifyGroup_CannotDispatchToRetrieve,


        GetJobs_Wait,
        GetJobs_Updating,
        GetJobs_Completed,
        GetJobs_CannotBeRetrieved,
        GetJobs_CannotDispatchToRetrieve,
        // upper - Job List


        InsertJob_Completed,


        // Delete Job

        DeleteJobs_Wait,
        /// <summary>
        /// DeleteJobs_Wait is 16 and this member is 17. Inserting any member above them shifts
        /// both, along with every stored or compared integer value after that point.
        /// </summary>
        DeleteJobs_Deleting,
        DeleteJobs_Completed,
        DeleteJobs_CannotBeRetrieved,
        DeleteJobs_CannotDispatchToRetrieve,


        // New/Run Job
        InspectJobs_Wait,
        InspectJobs_Inspecting,
        InspectJobs_Completed,
        InspectJobs_CannotBeRetrieved,
        InspectJobs_CannotDispatchToRetrieve,
        /// <summary>
        /// At 26, this member extends the InspectJobs group beyond the five states the other full
        /// groups have.
        /// </summary>
        InspectJobs_ForceAbort,

        // SQLAWU
        CreateBMFScript_Wait,
        CreateBMFScript_Preparing,
        CreateBMFScript_Completed,

        SendToUIAorAIM_Wait,
        SendToUIAorAIM_Invalid,
        SendToUIAorAIM_Preparing,
        SendToUIAorAIM_Completed,

        // AddJobPanel
        AddJobs_Wait,
        AddJobs_Invalid,
        AddJobs_Update,
        AddJobs_Commpleted,

        // upper Sub - SQL List
        GetJobSQLs_Wait,
        GetJobSQLs_Getting,
        GetJobSQLs_Completed,
        GetJobSQLs_CannotBeRetrieved,
        GetJobSQLs_CannotDispatchToRetrieve,
        GetJobSQLDetail_Wait,
        GetJobSQLDetail_Getting,
        GetJobSQLDetail_Completed,
        GetJobSQLDetail_CannotBeRetrieved,
        GetJobSQLDetail_CannotDispatchToRetrieve,
        // down Sub - SQL List

        //Else
        GetAlert_Updated,
        /// <summary>
        /// This member has no underscore before Wait, so matching names on "_Wait" skips it.
        /// </summary>
        AbortInspectWait,
        AbortInspect_Aborting,
        AbortInspect_Completed,
        CloseAll_Request,

        WF_LoadJobFromScan,
        /// <summary>
        /// The ChangeGroup, ChangeJob and ChangeSQL members below hold 55 to 57, while the
        /// TInspectorUIAction members of the same names hold 11 to 13. Convert between the two
        /// enums by name, not by casting.
        /// </summary>
        WF_LoadSQLFromScan,

        // UI show group list
        ChangeGroup,

        // UI show job list
        ChangeJob,

        // UI show sql list
        ChangeSQL,

        /// <summary>
        /// This member sits last at 58, so new members added after it leave every existing value
        /// unchanged.
        /// </summary>
        InspectJobs_UpdateGroupContainer,

    }
}
