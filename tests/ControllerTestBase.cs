using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Quest.Tuning.Oracle.Common;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    /// <summary>The controller is a singleton: all tests share it and the one recording UI it was made with.
    /// Each test gets an empty engine store (a fresh folder).</summary>
    public abstract class ControllerTestBase : IDisposable
    {
        protected static readonly List<KeyValuePair<TInspectorControllerAction, object>> FUI = new List<KeyValuePair<TInspectorControllerAction, object>>();
        protected static readonly TInspectorController FController = TInspectorController.GetInspectorController((aAction, aObject) =>
        {
            lock (FUI)
            {
                FUI.Add(new KeyValuePair<TInspectorControllerAction, object>((TInspectorControllerAction)aAction, aObject));
                Monitor.PulseAll(FUI);
            }
            return null;
        });

        private readonly string FStore = Path.Combine(Path.GetTempPath(), "InspectorEngineTests", Guid.NewGuid().ToString());

        protected ControllerTestBase()
        {
            Environment.SetEnvironmentVariable("INSPECTOR_ENGINE_STORE", FStore);
            lock (FUI)
                FUI.Clear();
        }

        public void Dispose()
        {
            Directory.Delete(FStore, true);
        }

        /// <summary>What the UI was given, once it has been given aLast and (aToTheEnd) no command runs any more.</summary>
        protected static List<KeyValuePair<TInspectorControllerAction, object>> WaitFor(TInspectorControllerAction aLast, bool aToTheEnd = true)
        {
            lock (FUI)
            {
                while (!FUI.Any(p => p.Key == aLast))
                    Assert.True(Monitor.Wait(FUI, 10000), "no " + aLast);
            }
            while (aToTheEnd && FController.IsAnyJobInProcessing)
                Thread.Sleep(10);
            lock (FUI)
                return new List<KeyValuePair<TInspectorControllerAction, object>>(FUI);
        }

        protected static InspJob AddJob(JobGroup aGroup, InspJob aJob)
        {
            JobGroup lGroup = (JobGroup)aGroup.CloneWithoutJobs();
            lGroup.Jobs.JobCollection.Add(0, aJob);
            Jobs lJobs = (Jobs)FController.ProcessUIRequest(TInspectorUIAction.AddJob, lGroup);
            return (InspJob)lJobs.JobCollection.Values.Single();
        }

        /// <summary>aGroup with aJob only, as the main window asks about a job.</summary>
        protected static JobGroup Request(JobGroup aGroup, InspJob aJob, long aCommandTime = -1)
        {
            JobGroup lGroup = new JobGroup { GroupID = aGroup.GroupID, ConnectionProfile = aGroup.ConnectionProfile, CommandTime = aCommandTime };
            lGroup.Jobs.AddJob(aJob);
            return lGroup;
        }
    }
}
