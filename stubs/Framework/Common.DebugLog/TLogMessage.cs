// Stand-in for the program's framework (Quest.Tuning.Common.DebugLog): the debug log, written to
// Inspector.log in the settings folder.
using System;
using System.IO;
using Quest.Tuning.Common.Business.DebugLog;

namespace Quest.Tuning.Common.DebugLog
{
    public static class TLogMessage
    {
        private static readonly object FLock = new object();

        public static void SendLog(LogCategory aCategory, string aMessage)
        {
            Write("LOG", aCategory, aMessage);
        }

        public static void SendError(LogCategory aCategory, string aMessage)
        {
            Write("ERROR", aCategory, aMessage);
        }

        public static void SendException(LogCategory aCategory, Exception aException)
        {
            Write("EXCEPTION", aCategory, aException.ToString());
        }

        public static void HandleException(LogCategory aCategory, Exception aException)
        {
            Write("EXCEPTION", aCategory, aException.ToString());
        }

        private static void Write(string aKind, LogCategory aCategory, string aMessage)
        {
            lock (FLock)
                File.AppendAllText(Path.Combine(TStandInSettings.Folder, "Inspector.log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}{4}", DateTime.Now, aKind, aCategory, aMessage, Environment.NewLine));
        }
    }
}
