// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the jobs of a group, keyed by their
// numeric job id.
using System;
using System.Collections.Generic;

namespace Quest.Tuning.Oracle.Common
{
    public class Jobs
    {
        private readonly Dictionary<int, Job> FJobCollection = new Dictionary<int, Job>();

        public Dictionary<int, Job> JobCollection
        {
            get { return FJobCollection; }
        }

        public Job this[int aKey]
        {
            get { return FJobCollection[aKey]; }
        }

        public int Count
        {
            get { return FJobCollection.Count; }
        }

        /// <summary>Keyed by Convert.ToInt32(JobID); a job with the same id replaces the one held.</summary>
        public void AddJob(Job aJob)
        {
            FJobCollection[Convert.ToInt32(aJob.JobID)] = aJob;
        }

        public void Clear()
        {
            FJobCollection.Clear();
        }

        /// <summary>Adds an InspJob for every Job element of aXML, wherever it lies.</summary>
        public void LoadInspJobsFromXML(string aXML)
        {
            TBusinessXML.ForEach(aXML, "Job", lJob => AddJob(new InspJob(lJob.OuterXml)));
        }
    }
}
