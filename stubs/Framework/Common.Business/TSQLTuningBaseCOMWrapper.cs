// Stand-in for the program's framework (Quest.Tuning.Common.Business): the wrapper of a native tuning
// engine, named by the file in FPathedEngine. The native libraries cannot be had, so the wrapper runs the
// engine stand-in that plays the named file (stubs/Engine).
using System;
using System.Collections.Generic;
using System.IO;

namespace Quest.Tuning.Common.Business
{
    /// <summary>What an engine stand-in does: runs one command (XML) and hands each reply to aReply as it is
    /// made; aReply's answer is the controller's word back to the engine.</summary>
    public interface IEngineStandIn
    {
        void Execute(string aCommandXML, Func<string, string> aReply);
    }

    public class TSQLTuningBaseCOMWrapper
    {
        protected string FPathedEngine;
        private IEngineStandIn FEngine;

        /// <summary>Runs one command in the engine on the calling thread and returns its replies, the last
        /// being the end of the command (ActionCompleted or ActionError). aOnReply, when given, receives
        /// each reply as the engine makes it.</summary>
        public List<string> Execute(string aCommandXML, Func<string, string> aOnReply)
        {
            if (FEngine == null)
                FEngine = CreateEngine(FPathedEngine);
            List<string> lReplies = new List<string>();
            FEngine.Execute(aCommandXML, lReply =>
            {
                lReplies.Add(lReply);
                return aOnReply == null ? "" : aOnReply(lReply);
            });
            return lReplies;
        }

        private static IEngineStandIn CreateEngine(string aPathedEngine)
        {
            switch (Path.GetFileName(aPathedEngine.Replace('\\', '/')).ToUpperInvariant())
            {
                case "QTINSPLIB.DLL":
                    return new QTInspLib.TInspLib();
            }
            throw new FileNotFoundException("No engine stand-in plays " + aPathedEngine, aPathedEngine);
        }
    }
}
