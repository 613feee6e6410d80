// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): a SQL with its plan, as a report shows it.
namespace Quest.Tuning.Oracle.Common
{
    public enum TClassificationType
    {
        STUnknown,
        STExplainPlanUU
    }

    public class TSQL
    {
        public string PlanXML { get; set; }
        public string DBMSXPlan { get; set; }
        public int SQLID { get; set; }

        /// <summary>A SQL whose plan comes from an explain plan of unknown use.</summary>
        public TClassificationType ClassificationType
        {
            get { return TClassificationType.STExplainPlanUU; }
        }
    }
}
