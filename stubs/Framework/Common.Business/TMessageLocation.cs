// Stand-in for the program's framework (Quest.Tuning.Common.Business): the modules that send and receive
// messages. SendToUIA and UIAIndexing name one module.
namespace Quest.Tuning.Common.Business
{
    public enum TMessageLocation
    {
        Unknown,
        Main,
        Inspector,
        Queue,
        Workflow,
        Lab,
        SendToUIA,
        UIAIndexing = SendToUIA,
        SendToAdvisorModule,
        OracleTuningAssistant
    }
}
