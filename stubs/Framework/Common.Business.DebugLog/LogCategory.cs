// Stand-in for the program's framework (Quest.Tuning.Common.Business.DebugLog): the categories of the log.
// Inspector and INSPECTOR name one category.
namespace Quest.Tuning.Common.Business.DebugLog
{
    public enum LogCategory
    {
        Action,
        DEBUG_5,
        Inspector,
        INSPECTOR = Inspector,
        InspectorUI,
        InspectingInspectSGAUsageStatisticsInvocation,
        MethodInvocationError,
        Tuner
    }
}
