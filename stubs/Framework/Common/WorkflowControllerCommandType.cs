// Stand-in for the program's framework (Quest.Tuning.Common): the commands that controllers of the
// program's modules send one another.
namespace Quest.Tuning.Common
{
    public enum WorkflowControllerCommandType
    {
        CloseAll,
        TerminateProgram,
        UpdateActiveTab,
        OptimizeAllSQLInQueue,
        OptimizeJobSQL,
        OptimizeSQLInQueue,
        OptimizeJobInQueue,
        WFSJobToUIAorAIM,
        WFSObtainSQLIDWithLoginSchema,
        WFSObtainJobIDAndSubmitSGAOptimization,
        WFSObtainJobIDAndSQLIDWithLoginSchema,
        WFSBMFInspectLinkup,
        WFSFlushSharedPoolLinkup,
        WFSPlanControlLinkup
    }
}
