// Stand-in for the program's batch optimizer queue (Quest.Tuning.Oracle.Queue): a job handed to the
// queue, and where the queue keeps its data.
using System.IO;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Queue
{
    public class JobInfo
    {
        public TBaseCommon.ProductModule SubmittedBy { get; set; }
        public string ScanBuffer { get; set; }
        public string ConnectionProfile { get; set; }
    }

    public class TParaQueue
    {
        private static readonly TParaQueue FInstance = new TParaQueue();

        public static TParaQueue Instance
        {
            get { return FInstance; }
        }

        public string QueueDataDirectory
        {
            get { return Directory.CreateDirectory(Path.Combine(TStandInSettings.Folder, "QueueData")).FullName; }
        }

        public string JobDefFileExt
        {
            get { return ".qjd"; }
        }

        public string SpoolFileExt
        {
            get { return ".qsp"; }
        }
    }
}
