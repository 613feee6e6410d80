// Stand-in for the program's connection manager (Quest.Tuning.Oracle.ConnectionPoolWrapper): TEMPORARY,
// until the connection profiles arrive (TConnectionManager.Profiles.cs); then this file goes.
namespace Quest.Tuning.Oracle.ConnectionPoolWrapper
{
    public static partial class TConnectionManager
    {
        public static bool FormCheckProfile(string aConnProfile)
        {
            return !string.IsNullOrEmpty(aConnProfile);
        }
    }
}
