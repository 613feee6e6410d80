// Stand-in for the program's framework (Quest.Tuning.Common.Business): the program's modules as they
// name themselves in the work they hand on. Partial: the other members of TBaseCommon live in files of
// their own.
namespace Quest.Tuning.Common.Business
{
    public static partial class TBaseCommon
    {
        public enum ProductModule
        {
            Inspector,
            SQLInspector,
            Comparison
        }
    }
}
