// Stand-in for the program's framework resources (Quest.Tuning.Common): the report's shared texts,
// switched to the report's culture.
using System.Globalization;

namespace Quest.Tuning.Common
{
    public class rcCommon_TempForReport
    {
        public static CultureInfo Culture { get; set; }
    }
}
