// Stand-in for the program's framework (Quest.Tuning.Common): the engine wrapper that a module's engine
// class derives from (it sets FPathedEngine); see Business.TSQLTuningBaseCOMWrapper.
namespace Quest.Tuning.Common
{
    public class TWinSQLTuningBaseCOMWrapper : Quest.Tuning.Common.Business.TSQLTuningBaseCOMWrapper
    {
    }
}
