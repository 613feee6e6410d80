// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): a module's answer when the program
// asks whether it may end.
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Common
{
    public class WFSProgramTerminate
    {
        public TMessageLocation MessageFrom { get; set; }
        public string Message { get; set; }
        public bool AllowedToTerminate { get; set; }
    }
}
