/*
 * Execution plan states; an unassigned value reads as Available, which is 0.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    public enum TInspExecutionPlanStatus
    {
        Available = 0,
        Unavailable = 1,
        OnlyForOracle9i = 2,
        NotFound = 3,
        PlanError = 4
    }
}
