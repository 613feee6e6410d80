// Stand-in for the program's framework (Quest.Tuning.Common.Business): the product's modules and the outcome of
// validating a connection profile.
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

        /// <summary>Valid is 0: callers test "!= 0" for a failed validation.</summary>
        public enum ConnectionValidationFlag
        {
            Valid = 0,
            ProfileNotFound,
            ConnectFailed
        }
    }
}
