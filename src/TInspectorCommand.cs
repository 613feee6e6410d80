/*
 * Holds string constants that serve as command names, each spelled exactly like its own
 * identifier; any code matching a received name against these values depends on that exact
 * spelling and case.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// The names of the inspection engine's commands, put in the Name attribute of the Command element
    /// that the controller sends.
    /// </summary>
    public static class TInspectorCommand
    {
        public const string GetGroups = "GetGroups";
        public const string AddGroup = "AddGroup";
        public const string ModifyGroup = "ModifyGroup";
        public const string DeleteGroup = "DeleteGroup";
        public const string GetGroupJobs = "GetGroupJobs";
        public const string AddJob = "AddJob";
        /// <summary>
        /// The job commands are not consistent in number: adding uses the singular "AddJob", while
        /// modifying and deleting use the plural "ModifyJobs" and "DeleteJobs".
        /// </summary>
        public const string ModifyJobs = "ModifyJobs";
        public const string DeleteJobs = "DeleteJobs";
        public const string RunJob = "RunJob";
        public const string CreateBMFScript = "CreateBMFScript";
        public const string SendToUIAorAIM = "SendToUIAorAIM";
        public const string ChangeGroup = "ChangeGroup";
        public const string ChangeJob = "ChangeJob";
        public const string ChangeSQL = "ChangeSQL";
        public const string UpdateAbortedJob = "UpdateAbortedJob";
        public const string GetJobSQLs = "GetJobSQLs";
        /// <summary>
        /// "ModifyJobSQL" is singular, unlike "GetJobSQLs" here and "CheckSQLs" below.
        /// </summary>
        public const string ModifyJobSQL = "ModifyJobSQL";
        public const string GetSQLDetail = "GetSQLDetail";
        public const string CheckSQLs = "CheckSQLs";
    }
}
