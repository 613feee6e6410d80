// Stand-in for the program's framework (Quest.Tuning.Common.Business): one request that a controller runs
// on a dispatcher thread, with the message it was given as its Context.
namespace Quest.Tuning.Common.Business
{
    public enum TActionInDispatcher
    {
        Run,
        Abort
    }

    public enum TGetXMLType
    {
        Run,
        Abort
    }

    public class ADispatcher
    {
        private readonly object FCommand;
        private readonly object FContext;
        private readonly string FConnectionProfile;

        internal ADispatcher(object aCommand, object aContext, string aConnectionProfile)
        {
            FCommand = aCommand;
            FContext = aContext;
            FConnectionProfile = aConnectionProfile;
            Action = TActionInDispatcher.Run;
        }

        internal object Command
        {
            get { return FCommand; }
        }

        internal string ConnectionProfile
        {
            get { return FConnectionProfile; }
        }

        public object Context
        {
            get { return FContext; }
        }

        private volatile TActionInDispatcher FAction;

        /// <summary>The engine has answered the request once: it runs there.</summary>
        internal volatile bool InEngine;

        public TActionInDispatcher Action
        {
            get { return FAction; }
            set { FAction = value; }
        }
    }
}
