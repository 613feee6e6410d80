// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the kind of an inspection job.
// Its callers name each kind in several ways; every name of one kind has that kind's one value.
namespace Quest.Tuning.Oracle.Common
{
    public enum TInspJobType
    {
        NOTAssigned = 0,
        None = NOTAssigned,
        NoType = NOTAssigned,

        // SQL taken from the SQL area: "previously executed SQL".
        Snapshot = 1,
        SnapShot = Snapshot,
        Adhoc = Snapshot,
        SQL = Snapshot,
        SQLText = Snapshot,

        // SQL of the sessions that run during a time window: "currently running SQL".
        Monitor = 2,
        SessionMonitor = Monitor,
        Repository = Monitor,
        SESSION = Monitor,
        SQLPerformance = Monitor,
        SessionTrace = Monitor,
        EM = Monitor,
        JobWorkload = Monitor
    }
}
