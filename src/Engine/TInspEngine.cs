/*
 * Subclasses TWinSQLTuningBaseCOMWrapper and changes only FPathedEngine, setting it to a relative
 * QTInspLib.dll path.
 */
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Inspector.Engine
{
    public class TInspEngine : TWinSQLTuningBaseCOMWrapper
    {
        public TInspEngine()
            : base()
        {
            // This runs after base(), so the path replaces any value the base constructor set.
            this.FPathedEngine = @".\QTInspLib.dll";
        }

    }
}
