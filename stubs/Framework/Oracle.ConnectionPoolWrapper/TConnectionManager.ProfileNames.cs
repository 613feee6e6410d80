// Stand-in for the program's connection pool wrapper: the names of the connection profiles, for the dialogs that
// let the user pick one.
using System.Collections.Generic;

namespace Quest.Tuning.Oracle.ConnectionPoolWrapper
{
    public static partial class TConnectionManager
    {
        public static List<string> GetProfileNames()
        {
            return new List<string>(Profiles.Keys);
        }
    }
}
