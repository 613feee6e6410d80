// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): what a module hands to the index or
// advisor module (the job's statements as XML, the connection and the parsing user).
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Common
{
    public struct WFSJobToUIAorAIM
    {
        public string StatsXML;
        public string ConProfile;
        public string ParsingUser;
        public TBaseCommon.ProductModule SourceModule;
    }
}
