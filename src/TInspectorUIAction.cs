using System;
using System.Collections.Generic;
using System.Linq;

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// Actions sent from the UI to the controller. The values are implicit, so the declaration
    /// order fixes the numbers and new members belong at the end.
    /// </summary>
    public enum TInspectorUIAction
    {
        // Group Menu
        // Get group from engine
        GetGroups,

        // Add a group
        AddGroup,

        // Change name
        ModifyGroup,
        // Delete selected group
        DeleteGroup,
        
        // Action part
        AddJob,
        ModifyJobs,
        DeleteJobs,
        GetGroupJobs,
        RunJob,
        RunJobNow,
        AbortJob,
        // Job List part
        // Display job list after get job data
        ChangeGroup,
        ChangeJob,
        ChangeSQL,
        // Gas Gauge part
        // Gas gauge timer
        UpdateAbortedJob,
        
        // SQL List part
        GetJobSQLs,
        ModifyJobSQL,
        GetSQLDetail,
        QAITInspector_Open,

        // SQLAWU part
        CreateBMFScript,
        FlushSharedPool,
        Optimize,

        SendToUIAorAIM,
        OptimizeSQLInSQLab,
        OptimizeSQLInSQLabBaseline,
        OptimizeSQLInQueue,
        OptimizeJobInQueue,

        CheckSQLs
    }
}
