// Stand-in for the program's framework (Quest.Tuning.Common): the forms in which a report shows a plan.
namespace Quest.Tuning.Common
{
    public enum TPlanImageMode
    {
        ExecutionFromDmPl,
        Text,
        ColorHTML,
        DBMSXPlan,
        DBMSXPlanVertical,
        DBMSXPlanTransposed,
        DBMSXPlanHorizontal,
        DBMSXPlanStatistic,
        DBMSXPlanOptimizeResult
    }
}
