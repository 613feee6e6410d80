/*
 * Holds fixed log message texts. Six Begin entries each pair with an End entry of the same suffix,
 * differing only in the "Begin - " or "End - " prefix. Every member whose name ends in 0 is a
 * composite format template with exactly one {0} slot for string.Format. The other members contain
 * no placeholder and can be written as they are.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    public static class ConstInspLogMsg
    {
        #region Message

        /// <summary>
        /// The value repeats the member name, as GetSQLDetailFromController, SQLDetailsUI_Details
        /// and Action_OnSQL also do.
        /// </summary>
        public const string ActionOnControllerReturn_InspectJobProgressUpdate = "ActionOnControllerReturn_InspectJobProgressUpdate";
        public const string BeginUsageStatistics_Custom_InspectSGA_Collection_Time = "Begin - UsageStatistics_Custom_InspectSGA_Collection_Time";
        public const string BeginUsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL = "Begin - UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL";
        public const string BeginUsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect = "Begin - UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect";
        public const string BeginUsageStatistics_Custom_InspectSGA_Session_Criteria = "Begin - UsageStatistics_Custom_InspectSGA_Session_Criteria";
        public const string BeginUsageStatistics_Custom_InspectSGA_Collecting_Criteria = "Begin - UsageStatistics_Custom_InspectSGA_Collecting_Criteria";
        public const string BeginUsageStatistics_Custom_InspectSGA_Add_Job_Type = "Begin - UsageStatistics_Custom_InspectSGA_Add_Job_Type";

        /// <summary>
        /// For example, string.Format(Controller_DispatcherMessageReturn0, "OK") yields
        /// "Controller_Dispatcher MessageReturn: OK".
        /// </summary>
        public const string Controller_DispatcherMessageReturn0 = "Controller_Dispatcher MessageReturn: {0}";
        public const string Controller_DispatcherMessageSend0 = "Controller_Dispatcher MessageSend: {0}";
        public const string Controller_DispatcherCommand0 = "Controller_Dispatcher Command: {0}";

        /// <summary>
        /// These End texts match the Begin texts above suffix for suffix, so a search on a suffix
        /// finds both lines of a pair.
        /// </summary>
        public const string EndUsageStatistics_Custom_InspectSGA_Collection_Time = "End - UsageStatistics_Custom_InspectSGA_Collection_Time";
        public const string EndUsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL = "End - UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL";
        public const string EndUsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect = "End - UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect";
        public const string EndUsageStatistics_Custom_InspectSGA_Session_Criteria = "End - UsageStatistics_Custom_InspectSGA_Session_Criteria";
        public const string EndUsageStatistics_Custom_InspectSGA_Collecting_Criteria = "End - UsageStatistics_Custom_InspectSGA_Collecting_Criteria";
        public const string EndUsageStatistics_Custom_InspectSGA_Add_Job_Type = "End - UsageStatistics_Custom_InspectSGA_Add_Job_Type";

        public const string Controller_DIspatcherOutputCommand0 = "Controller_DIspatcher Output Command: {0}";
        public const string ControllerInputResult0 = "Controller Input Result: {0}";
        public const string ControllerOutputCommand0 = "Controller Output Command: {0}";
        public const string GetSQLDetailFromController = "GetSQLDetailFromController";
        public const string GrdViewSQLList_FocusedRowChanged = "grdViewSQLList_FocusedRowChanged";
        public const string SQLDetailsUI_Details = "SQLDetailsUI_Details";
        /// <summary>
        /// This trio repeats the MessageReturn, MessageSend and Command wording of the
        /// Controller_Dispatcher trio under a different prefix.
        /// </summary>
        public const string ProcessOnCompleteHandleMessageReturn0 = "ProcessOnCompleteHandle MessageReturn: {0}";
        public const string ProcessOnCompleteHandleMessageSend0 = "ProcessOnCompleteHandle MessageSend: {0}";
        public const string ProcessOnCompleteHandleCommand0 = "ProcessOnCompleteHandle Command: {0}";

        /// <summary>
        /// Differs from SQLListUI_Statistics only by the ": exception" suffix, so a search on the
        /// shorter text also finds this one.
        /// </summary>
        public const string SQLListUI_StatisticsException = "SQLListUI_Statistics: exception";
        public const string SQLListUI_Statistics = "SQLListUI_Statistics";
        public const string HelpProvideIsNull = "HelpProvide is null";
        public const string Action_OnSQL = "Action_OnSQL";
        public const string InspectorUI = "InspectorUI";
        /// <summary>
        /// Same value as ConstInpsector.Inspector.
        /// </summary>
        public const string Inspector = "Inspector";

        #endregion
    }
}
