// Stand-in for the program's framework resources (Quest.Tuning.Oracle.Common): the shared texts that the
// module reads, and the cultures that a report switches them to.
using System.Globalization;

namespace Quest.Tuning.Oracle.Common
{
    public class rsOracleCommon
    {
        public static CultureInfo Culture { get; set; }

        public static string StatusText_JobMultiple
        {
            get { return "jobs"; }
        }

        public static string StatusText_JobSingle
        {
            get { return "job"; }
        }
    }

    public class rsOracleCommon_TempForReport
    {
        public static CultureInfo Culture { get; set; }
    }
}
