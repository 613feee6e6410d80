// Stand-in for the program's framework (Quest.Tuning.Common.Business): the program's modules, and the
// answer of a connection profile check.
namespace Quest.Tuning.Common.Business
{
    public static class TBaseCommon
    {
        public enum ConnectionValidationFlag
        {
            Valid,
            NotFound,
            CannotConnect
        }

        public enum ProductModule
        {
            Inspector,
            SQLInspector,
            Comparison
        }
    }
}
