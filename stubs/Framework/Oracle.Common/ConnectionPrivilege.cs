// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): what the connected user may read and do,
// as TDBAccessHelper.GetDatabasePrivilege finds it in the database.
namespace Quest.Tuning.Oracle.Common
{
    public class ConnectionPrivilege
    {
        private readonly InspectorPrivileges FPrivInsp = new InspectorPrivileges();

        public InspectorPrivileges PrivInsp
        {
            get { return FPrivInsp; }
        }

        /// <summary>The inspector's needs: the views it reads and ALTER SYSTEM for flushing the shared pool.</summary>
        public class InspectorPrivileges
        {
            public bool SqlArea { get; internal set; }
            public bool SqlText { get; internal set; }
            public bool SqlTextWithNewLines { get; internal set; }
            public bool ViewSession { get; internal set; }
            public bool OpenCursor { get; internal set; }
            public bool AlterSystem { get; internal set; }
        }
    }
}
