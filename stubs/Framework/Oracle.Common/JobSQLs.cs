// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the collected SQL of a job, keyed by
// their numeric SQL id.
using System;
using System.Collections.Generic;

namespace Quest.Tuning.Oracle.Common
{
    public class JobSQLs
    {
        private readonly Dictionary<int, JobSQL> FJobSQLCollection = new Dictionary<int, JobSQL>();

        public Dictionary<int, JobSQL> JobSQLCollection
        {
            get { return FJobSQLCollection; }
        }

        public JobSQL this[int aKey]
        {
            get { return FJobSQLCollection[aKey]; }
        }

        public int Count
        {
            get { return FJobSQLCollection.Count; }
        }

        /// <summary>Keyed by Convert.ToInt32(SQLID); a SQL with the same id replaces the one held.</summary>
        public void AddJobSQL(JobSQL aSQL)
        {
            FJobSQLCollection[Convert.ToInt32(aSQL.SQLID)] = aSQL;
        }

        public void Clear()
        {
            FJobSQLCollection.Clear();
        }
    }
}
