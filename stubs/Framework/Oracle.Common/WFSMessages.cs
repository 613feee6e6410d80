// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the messages by which the module
// hands SQL to the program's other modules, or is asked to open a job or a SQL.
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Common
{
    public enum LabMode
    {
        InspAnalyze,
        InspBaseline
    }

    public struct WFSOpenJobInInsp
    {
        public string GroupID;
        public string JobID;
    }

    public struct WFSOpenSQLInInsp
    {
        public string GroupID;
        public string JobID;
        public string SQLID;
    }

    public class WFSSQLinQueue
    {
        public string ConnectionProfile { get; set; }
        public string SetSchema { get; set; }
        public TBaseCommon.ProductModule FromModule { get; set; }
        public string PathOrOwner { get; set; }
        public string NameOfFileOrObject { get; set; }
        public string SQLText { get; set; }
    }

    public class WFSSQLToLab
    {
        public string ConnectionProfile { get; set; }
        public string SetSchema { get; set; }
        public string NameOfFileOrObject { get; set; }
        public string SQLText { get; set; }
        public LabMode Mode { get; set; }
    }
}
