// Stand-in for the program's framework (Quest.Tuning.Common): the base of a module's controller. It passes
// actions to the module's UI (TExecuteInUI), runs commands in the module's engine, synchronously
// (ExecuteInEngine) or on dispatcher threads (ExecuteInDispatcher), aborts dispatched commands, and hands
// commands to the controller of another module (ExecuteInControllerImmediately). Every controller is
// registered under its TMessageLocation, where the module's UI and the other modules find it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.Common
{
    /// <summary>The controller's way to the UI: an action and its object in, the UI's answer out.</summary>
    public delegate object TExecuteInUI(object aAction, object aObject);

    /// <summary>The UI's way to its controller (BaseUserControl.ExecuteInController, ExecuteInController_Dispatcher):
    /// a command and its message in, the controller's answer out. Join them to a controller's
    /// ProcessUIRequest and ProcessUIRequest_Dispatcher (see GetController).</summary>
    public delegate object TExecuteInController(object aCommand, object aMessage);

    public class TWinBaseController
    {
        private static readonly Dictionary<TMessageLocation, TWinBaseController> FControllers = new Dictionary<TMessageLocation, TWinBaseController>();

        private readonly TExecuteInUI FExecuteInUI;
        private readonly BlockingCollection<ADispatcher>[] FQueues;
        private readonly List<ADispatcher> FDispatchers = new List<ADispatcher>();
        private Func<string, bool> FProfileCheck;

        /// <summary>aQueueCount dispatcher queues; each runs its requests one after another, in order.</summary>
        protected TWinBaseController(TMessageLocation aLocation, TExecuteInUI aExecuteInUI, int aQueueCount)
        {
            FExecuteInUI = aExecuteInUI;
            FQueues = new BlockingCollection<ADispatcher>[aQueueCount];
            lock (FControllers)
                FControllers[aLocation] = this;
        }

        /// <summary>The controller registered for aLocation, or null.</summary>
        public static TWinBaseController GetController(TMessageLocation aLocation)
        {
            TWinBaseController lController;
            lock (FControllers)
                FControllers.TryGetValue(aLocation, out lController);
            return lController;
        }

        public bool IsAnyJobInProcessing_BaseController
        {
            get
            {
                lock (FDispatchers)
                    return FDispatchers.Count > 0;
            }
        }

        /// <summary>Dispatched requests with a connection profile run only when aCheck accepts it.</summary>
        public void SetDispatcherProfileCheckDelegate(Func<string, bool> aCheck)
        {
            FProfileCheck = aCheck;
        }

        public object ExecuteInUI(object aAction, object aObject)
        {
            return FExecuteInUI == null ? null : FExecuteInUI(aAction, aObject);
        }

        /// <summary>Runs one command in the engine on the calling thread and returns the engine's replies
        /// (the last one ends the command). A command element that carries no payload gets aMessage's XML.</summary>
        public List<string> ExecuteInEngine(object aCommand, object aMessage, string aXML)
        {
            TSQLTuningBaseCOMWrapper[] lEngines = ProcessCreateActualCOM();
            return lEngines[ProcessGetEngineQueue(aCommand, lEngines)].Execute(AttachMessage(aXML, aMessage), null);
        }

        /// <summary>Runs each command on a dispatcher thread. aQueued: true puts it in the dispatcher queue
        /// that ProcessGetDispatcherQueue names, behind the requests before it; false (a long job that can be
        /// aborted) starts it on a thread of its own at once.</summary>
        public void ExecuteInDispatcher(string[] aConnProfiles, object[] aCommands, object[] aMessages, bool aQueued)
        {
            for (int i = 0; i < aCommands.Length; i++)
            {
                ADispatcher lDispatcher = new ADispatcher(aCommands[i], aMessages[i], aConnProfiles[i]);
                lock (FDispatchers)
                    FDispatchers.Add(lDispatcher);
                if (aQueued)
                    Queue(ProcessGetDispatcherQueue(aCommands[i], aMessages[i])).Add(lDispatcher);
                else
                    StartThread(() => RunDispatcher(lDispatcher));
            }
        }

        /// <summary>The controller marks (ProcessAbortRequest) the dispatchers that aMessage concerns; each
        /// one marked gets the engine's abort command (ProcessGetXML with TGetXMLType.Abort). The replies go
        /// to ProcessEngineRequest under aCommand and aMessage, ending with ActionCompleted or ActionError.</summary>
        public void AbortAndReturn(object aCommand, object aMessage)
        {
            List<ADispatcher> lDispatchers;
            lock (FDispatchers)
                lDispatchers = new List<ADispatcher>(FDispatchers);
            List<ADispatcher> lRunning = lDispatchers.FindAll(d => d.Action != TActionInDispatcher.Abort);
            ProcessAbortRequest(aCommand, aMessage, lDispatchers);
            ProcessAbortHandle(lDispatchers);
            List<ADispatcher> lMarked = lRunning.FindAll(d => d.Action == TActionInDispatcher.Abort);
            StartThread(() =>
            {
                string lLast = TXMLOperator.getMessageXML(TMessageType.ActionCompleted);
                try
                {
                    foreach (ADispatcher lDispatcher in lMarked)
                    {
                        // An abort reaches the engine after the run it stops has started there.
                        while (!lDispatcher.InEngine && IsDispatched(lDispatcher))
                            Thread.Sleep(10);
                        string lEnd = RunInEngine(lDispatcher.Command, ProcessGetXML(lDispatcher.Command, lDispatcher.Context, TGetXMLType.Abort), aCommand, aMessage);
                        if (TXMLOperator.getMessageType(lEnd) == TMessageType.ActionError)
                            lLast = lEnd;
                    }
                }
                catch (Exception lEx)
                {
                    TLogMessage.SendException(LogCategory.Inspector, lEx);
                    lLast = TNonDispatchCOMError.ToXML(lEx.Message);
                }
                ProcessEngineRequest(aCommand, aMessage, lLast);
            });
        }

        /// <summary>Hands a command to the controller registered for aTarget (ProcessControllerRequest).</summary>
        public void ExecuteInControllerImmediately(TMessageLocation aTarget, WorkflowControllerCommandType aCommand, object aMessage)
        {
            TWinBaseController lController = GetController(aTarget);
            if (lController == null)
                TLogMessage.SendLog(LogCategory.Inspector, string.Format("No controller at {0} for {1}", aTarget, aCommand));
            else
                lController.ProcessControllerRequest(aCommand, aMessage);
        }

        private bool IsDispatched(ADispatcher aDispatcher)
        {
            lock (FDispatchers)
                return FDispatchers.Contains(aDispatcher);
        }

        private BlockingCollection<ADispatcher> Queue(int aIndex)
        {
            lock (FQueues)
            {
                if (FQueues[aIndex] == null)
                {
                    BlockingCollection<ADispatcher> lQueue = new BlockingCollection<ADispatcher>();
                    FQueues[aIndex] = lQueue;
                    StartThread(() =>
                    {
                        foreach (ADispatcher lDispatcher in lQueue.GetConsumingEnumerable())
                            RunDispatcher(lDispatcher);
                    });
                }
                return FQueues[aIndex];
            }
        }

        private static void StartThread(ThreadStart aStart)
        {
            Thread lThread = new Thread(aStart);
            lThread.IsBackground = true;
            lThread.Start();
        }

        /// <summary>Profile check (ActionUnableToDispatch, then ActionCompleted), or ActionWaiting, the
        /// engine's replies and its end (ActionCompleted or ActionError), all to ProcessEngineRequest; then
        /// ProcessOnCompleteHandle with the last message.</summary>
        private void RunDispatcher(ADispatcher aDispatcher)
        {
            object lCommand = aDispatcher.Command;
            object lMessage = aDispatcher.Context;
            string lLast = TXMLOperator.getMessageXML(TMessageType.ActionCompleted);
            try
            {
                ProcessUsageStatisticsCollection(lCommand, lMessage);
                if (!string.IsNullOrEmpty(aDispatcher.ConnectionProfile) && FProfileCheck != null && !FProfileCheck(aDispatcher.ConnectionProfile))
                    ProcessEngineRequest(lCommand, lMessage, TXMLOperator.getMessageXML(TMessageType.ActionUnableToDispatch));
                else if (aDispatcher.Action != TActionInDispatcher.Abort)
                {
                    ProcessEngineRequest(lCommand, lMessage, TXMLOperator.getMessageXML(TMessageType.ActionWaiting));
                    lLast = RunInEngine(lCommand, ProcessGetXML(lCommand, lMessage, TGetXMLType.Run), lCommand, lMessage, aDispatcher);
                }
            }
            catch (Exception lEx)
            {
                TLogMessage.SendException(LogCategory.Inspector, lEx);
                lLast = TNonDispatchCOMError.ToXML(lEx.Message);
            }
            try
            {
                ProcessEngineRequest(lCommand, lMessage, lLast);
                ProcessOnCompleteHandle(ref lCommand, ref lMessage, lLast, aDispatcher.Action);
            }
            catch (Exception lEx)
            {
                TLogMessage.SendException(LogCategory.Inspector, lEx);
            }
            finally
            {
                lock (FDispatchers)
                    FDispatchers.Remove(aDispatcher);
            }
        }

        /// <summary>Runs aXML in an engine; each reply in process goes to ProcessEngineRequest under
        /// aReplyCommand and aReplyMessage. Returns the end of the command: the engine's error document, or
        /// its final message.</summary>
        private string RunInEngine(object aCommand, string aXML, object aReplyCommand, object aReplyMessage, ADispatcher aDispatcher = null)
        {
            string lError = null;
            string lFinal = TXMLOperator.getMessageXML(TMessageType.ActionCompleted);
            TSQLTuningBaseCOMWrapper[] lEngines = ProcessCreateActualCOM();
            lEngines[ProcessGetEngineQueue(aCommand, lEngines)].Execute(aXML, lReply =>
            {
                if (aDispatcher != null)
                    aDispatcher.InEngine = true;
                TMessageType lType = TXMLOperator.getMessageType(lReply);
                if (new TNonDispatchCOMError().loadXML(lReply))
                    lError = lReply;
                else if (lType == TMessageType.ActionCompleted || lType == TMessageType.ActionError)
                    lFinal = lReply;
                else
                {
                    string lAnswer = ProcessEngineRequest(aReplyCommand, aReplyMessage, lReply);
                    ProcessOnProgressHandle(aReplyCommand, aReplyMessage, lReply, TActionInDispatcher.Run);
                    return lAnswer;
                }
                return "";
            });
            return lError ?? lFinal;
        }

        /// <summary>aXML with aMessage's XML (its ToXML) as the payload, when aXML is a command element
        /// without one.</summary>
        private static string AttachMessage(string aXML, object aMessage)
        {
            MethodInfo lToXML = aMessage == null ? null : aMessage.GetType().GetMethod("ToXML", Type.EmptyTypes);
            if (lToXML == null || string.IsNullOrEmpty(aXML))
                return aXML;
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            lDoc.LoadXml(aXML);
            if (lDoc.DocumentElement.Name != "Command" || lDoc.DocumentElement.HasChildNodes)
                return aXML;
            SecurityXmlDocument lPayload = new SecurityXmlDocument();
            lPayload.LoadXml((string)lToXML.Invoke(aMessage, null));
            lDoc.DocumentElement.AppendChild(lDoc.ImportNode(lPayload.DocumentElement, true));
            return lDoc.OuterXml;
        }

        public virtual object ProcessUIRequest(object aCommand, object aMessage) { return null; }
        public virtual object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage) { return null; }
        public virtual object ProcessUIRequest_Dispatcher(object aCommand, object aMessage) { return null; }
        public virtual void ProcessUpdateActiveTab(string aXML) { }
        public virtual object ProcessControllerRequest(object aCommand, object aMessage) { return null; }
        public virtual object ProcessBroadcastRequest(object aCommand, object aMessage) { return null; }
        public virtual string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType) { return ""; }
        public virtual void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage) { aPreCommand = null; aPreMessage = null; }
        public virtual void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn) { }
        public virtual void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList) { }
        public virtual void ProcessAbortHandle(object aDispatcherList) { }
        public virtual void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList) { }
        public virtual void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher aDispatcherAction) { }
        public virtual void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher aDispatcherAction) { }
        public virtual string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn) { return ""; }
        public virtual TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM() { return new TSQLTuningBaseCOMWrapper[0]; }
        public virtual int ProcessGetDispatcherQueue(object aCommand, object aContext) { return 0; }
        public virtual int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList) { return 0; }
        public virtual void ProcessUsageStatisticsCollection(object aCommand, object aMessage) { }
    }
}
