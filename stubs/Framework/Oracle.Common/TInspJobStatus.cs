// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the state of an inspection job.
// Its callers name each state in several ways; every name of one state has that state's one value.
namespace Quest.Tuning.Oracle.Common
{
    public enum TInspJobStatus
    {
        NOTAssigned = 0,
        None = NOTAssigned,
        isUndefined = NOTAssigned,

        New = 1,
        InspectJobNoAction = New,

        WaitingForInspect = 2,
        WaitProcess = WaitingForInspect,
        WaitCreateBMF = WaitingForInspect,
        WaitSendToUIAorAIM = WaitingForInspect,
        InspectJobScheduled = WaitingForInspect,

        Inspecting = 3,
        Analyzing = Inspecting,
        Processing = Inspecting,
        isProcessing = Inspecting,
        InspectJobRunning = Inspecting,

        Error = 4,
        InspectJobFailed = Error,

        Aborted = 5,
        Canceled = Aborted,
        InspectJobStopped = Aborted,

        Complete = 6,
        Completed = Complete,
        isCompleted = Complete,
        InspectJobCompleted = Complete,

        PreparingSQL = 7,
        isPreProcessing = PreparingSQL,

        Terminating = 8,
        Aborting = Terminating,

        InQuenetoInspect = 9,
        isQueued = InQuenetoInspect,

        All = 10,

        Optimizing = 11,
        InspectJobOptimized = Optimizing,

        Uploading = 12,
        isPostProcessing = Uploading,

        isProcessMetadata = 13,
        isProcessPlan = 14,
        MonitorJobRunning = 15,
        InspectJobAlreadyCompleted = 16,
        InspectJobPartiallyCompleted = 17,

        // Named only where the job grid drops the status editor: states this module's jobs never take.
        Failed = 18,
        PreUploading = 19
    }
}
