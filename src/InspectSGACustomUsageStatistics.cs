/*
 * Turns the settings of one SGA inspection job into usage-statistics entries and sends them as
 * feature events. Each builder method reads the shared static CurrentJob and maps one of its
 * settings to a fixed label. It returns a dictionary holding at most one key/label pair, or an
 * empty one when the job is null or the setting has no matching label. Each Collect_ method calls
 * its builder and passes the result, empty or not, to
 * UserStatisticsCollector.Instance.SendFeatureEvent under the "InspectSGA" category with its own
 * event name. CurrentJob must be assigned before any of these methods run, because none of them
 * takes the job as an argument.
 */
using System;
using System.Collections.Generic;

using Quest.Tuning.Common;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Business.DataSource;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
    /// <summary>
    /// Every member declared here is static, so the class is used through its static methods and
    /// the CurrentJob field rather than through instances.
    /// </summary>
    class InspectSGACustomUsageStatistics: TUsageStatisticsCommon
    {
        /// <summary>
        /// Read by every builder at call time, so assigning a different job between two Collect_
        /// calls makes them describe different jobs. While it is null, each builder returns an
        /// empty dictionary. As a plain static field it holds one value shared by all callers.
        /// </summary>
        public static InspJob CurrentJob;
        /// <summary>
        /// Reports which kind of job was added: SQL jobs map to the SQL-area label and SESSION jobs
        /// to the running-SQL label, while any other InspType, or a null job, yields no entry.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_InspectSGA_Add_Job_Type()
        {
            // The Begin/End log pair brackets each invocation; no path returns between them, so
            // the End message is written whenever the method completes normally.
            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "Begin - UsageStatistics_Custom_InspectSGA_Add_Job_Type");
            // A new dictionary is built on every call, so a caller can keep or change the result
            // without affecting later calls.
            Dictionary<string, string> usageDict = new Dictionary<string, string>();

            string key = "Add Job Type";
            // The empty string doubles as the "nothing matched" marker tested before the Add, so
            // no label may ever be an empty string or it would be silently dropped.
            string value = string.Empty;

            if (CurrentJob != null)
            {
                // The switch has no default branch, so InspType values other than SQL and SESSION
                // leave value empty and produce no entry.
                switch (CurrentJob.InspType)
                {
                    case (TInspJobType.SQL):
                        value = "Executed SQL from SQL Area";
                        break;
                    case (TInspJobType.SESSION):
                        value = "Currently running SQL";
                        break;
                }
            }

            // Skipping the Add keeps the result empty rather than holding a key with a blank
            // value. Since each call adds at most once to a fresh dictionary, the Add can never
            // hit a duplicate key.
            if (value != string.Empty)
            {
                usageDict.Add(key, value);
            }

            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "End - UsageStatistics_Custom_InspectSGA_Add_Job_Type");
            return (usageDict);
        }

        /// <summary>
        /// Only SQL-type jobs get a collecting-criteria entry; SESSION jobs and null jobs return an
        /// empty dictionary.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_InspectSGA_Collecting_Criteria()
        {
            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "Begin - UsageStatistics_Custom_InspectSGA_Collecting_Criteria");
            Dictionary<string, string> usageDict = new Dictionary<string, string>();

            string key = "Collecting Criteria";
            string value = string.Empty;

            if (CurrentJob != null && CurrentJob.InspType == TInspJobType.SQL)
            {
                // A zero or negative TopSQL means no limit. For example, TopSQL 0 or -5 reports
                // "All records", while TopSQL 20 reports the top-selected label.
                if (CurrentJob.TopSQL <= 0)
                {
                    value = "All records";
                }
                else
                {
                    value = "Top selected number / percentage of records";
                }
            }

            if (value != string.Empty)
            {
                usageDict.Add(key, value);
            }

            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "End - UsageStatistics_Custom_InspectSGA_Collecting_Criteria");
            return (usageDict);
        }

        /// <summary>
        /// Only SESSION-type jobs get a session-criteria entry, the counterpart of the collecting
        /// criteria being limited to SQL jobs.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_InspectSGA_Session_Criteria()
        {
            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "Begin - UsageStatistics_Custom_InspectSGA_Session_Criteria");
            Dictionary<string, string> usageDict = new Dictionary<string, string>();

            string key = "Session Criteria";
            string value = string.Empty;

            if (CurrentJob != null && CurrentJob.InspType == TInspJobType.SESSION)
            {
                // The checks run in order, so BySessionID == 1 wins even when ConnectionIdentity
                // is also 1. Any other combination, such as both being 0, falls through to the
                // entire-instance label.
                if (CurrentJob.BySessionID == 1)
                {
                    value = "Monitory by  session ID (SID)";
                }
                else if (CurrentJob.ConnectionIdentity == 1)
                {
                    value = "Monitory by  connection identity";
                }
                else
                {
                    value = "Monitory by entire instance";
                }
            }

            if (value != string.Empty)
            {
                usageDict.Add(key, value);
            }

            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "End - UsageStatistics_Custom_InspectSGA_Session_Criteria");
            return (usageDict);
        }

        /// <summary>
        /// Describes which kinds of SQL statement the job collects, either all of them through
        /// AllSQL or the set of letters found in SQLType.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect()
        {
            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "Begin - UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect");
            Dictionary<string, string> usageDict = new Dictionary<string, string>();

            string key = "SQL Type to Collect";
            string value = string.Empty;

            if (CurrentJob != null)
            {
                // AllSQL == 1 takes precedence, and SQLType is then not read at all. When AllSQL
                // is not 1 and SQLType is null or empty, no entry is produced.
                if (CurrentJob.AllSQL == 1)
                {
                    value = "All SQL Type";
                }
                else if (!string.IsNullOrEmpty(CurrentJob.SQLType))
                {
                    // Each flag tests for one capital letter anywhere in SQLType with a
                    // case-sensitive search, so letter order, repeats and other characters don't
                    // matter: "DUS", "SUD" and "SSUDX" all set Select, Update and Delete, while a
                    // lowercase "s" sets nothing.
                    bool hasSelect = CurrentJob.SQLType.Contains("S");
                    bool hasInsert = CurrentJob.SQLType.Contains("I");
                    bool hasUpdate = CurrentJob.SQLType.Contains("U");
                    bool hasDelete = CurrentJob.SQLType.Contains("D");
                    bool hasMerge = CurrentJob.SQLType.Contains("M");

                    // Worked case: "SUD" fails every branch until the one requiring Select, Update
                    // and Delete true and Insert and Merge false, which yields "SELECT + UPDATE +
                    // DELETE". A SQLType containing none of the five letters, such as "X", matches
                    // no branch and leaves value empty. The all-five label differs from the label
                    // used when AllSQL is 1.
                    if (hasSelect & hasInsert & hasUpdate & hasDelete & hasMerge)
                    {
                        // The label names match exact sets of letters, not subsets, and every
                        // set has a branch below.
                        value = "All SQL types (Default)";
                    }
                    else if (hasSelect & !hasInsert & !hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "SELECT only";
                    }
                    else if (!hasSelect & !hasInsert & hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "UPDATE only";
                    }
                    else if (!hasSelect & !hasInsert & !hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "MERGE only";
                    }
                    else if (!hasSelect & hasInsert & !hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "INSERT only";
                    }
                    else if (!hasSelect & !hasInsert & !hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "DELETE only";
                    }
                    else if (hasSelect & !hasInsert & hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "SELECT + UPDATE";
                    }
                    else if (hasSelect & !hasInsert & !hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "SELECT + MERGE";
                    }
                    else if (hasSelect & hasInsert & !hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "SELECT + INSERT";
                    }
                    else if (hasSelect & !hasInsert & !hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "SELECT + DELETE";
                    }
                    else if (!hasSelect & !hasInsert & hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "UPDATE + MERGE";
                    }
                    else if (!hasSelect & hasInsert & hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "UPDATE + INSERT";
                    }
                    else if (!hasSelect & hasInsert & !hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "MERGE + INSERT";
                    }
                    else if (!hasSelect & !hasInsert & hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "UPDATE + DELETE";
                    }
                    else if (!hasSelect & !hasInsert & !hasUpdate & hasDelete & hasMerge)
                    {
                        value = "MERGE + DELETE";
                    }
                    else if (!hasSelect & hasInsert & !hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "INSERT + DELETE";
                    }
                    else if (hasSelect & !hasInsert & hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "SELECT + UPDATE + MERGE";
                    }
                    else if (hasSelect & hasInsert & hasUpdate & !hasDelete & !hasMerge)
                    {
                        value = "SELECT + UPDATE + INSERT";
                    }
                    else if (hasSelect & !hasInsert & hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "SELECT + UPDATE + DELETE";
                    }
                    else if (hasSelect & hasInsert & !hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "SELECT + MERGE + INSERT";
                    }
                    else if (hasSelect & !hasInsert & !hasUpdate & hasDelete & hasMerge)
                    {
                        value = "SELECT + MERGE + DELETE";
                    }
                    else if (hasSelect & hasInsert & !hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "SELECT + INSERT + DELETE";
                    }
                    else if (!hasSelect & hasInsert & hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "UPDATE + MERGE + INSERT";
                    }
                    else if (!hasSelect & !hasInsert & hasUpdate & hasDelete & hasMerge)
                    {
                        value = "UPDATE + MERGE + DELETE";
                    }
                    else if (!hasSelect & hasInsert & !hasUpdate & hasDelete & hasMerge)
                    {
                        value = "MERGE + INSERT + DELETE";
                    }
                    else if (!hasSelect & hasInsert & hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "UPDATE + INSERT + DELETE";
                    }
                    else if (hasSelect & hasInsert & hasUpdate & !hasDelete & hasMerge)
                    {
                        value = "SELECT + UPDATE + MERGE + INSERT";
                    }
                    else if (hasSelect & !hasInsert & hasUpdate & hasDelete & hasMerge)
                    {
                        value = "SELECT + UPDATE + MERGE + DELETE";
                    }
                    else if (hasSelect & hasInsert & hasUpdate & hasDelete & !hasMerge)
                    {
                        value = "SELECT + UPDATE + INSERT + DELETE";
                    }
                    else if (hasSelect & hasInsert & !hasUpdate & hasDelete & hasMerge)
                    {
                        value = "SELECT + MERGE + INSERT + DELETE";
                    }
                    else if (!hasSelect & hasInsert & hasUpdate & hasDelete & hasMerge)
                    {
                        value = "UPDATE + MERGE + INSERT + DELETE";
                    }
                }
            }

            // Here an empty value can come from a null job, from an empty SQLType, or from a
            // SQLType without any of the five letters.
            if (value != string.Empty)
            {
                usageDict.Add(key, value);
            }

            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "End - UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect");
            return (usageDict);
        }

        /// <summary>
        /// IgnoreInternalSQL == 1 selects the ignore label; every other value, including 0 or
        /// anything above 1, reports collect. A non-null job therefore always yields an entry here.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL()
        {
            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "Begin - UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL");
            Dictionary<string, string> usageDict = new Dictionary<string, string>();

            string key = "Oracle Internal SQL";
            string value = string.Empty;

            if (CurrentJob != null)
            {
                if (CurrentJob.IgnoreInternalSQL == 1)
                {
                    value = "Ignore Oracle Internal SQL";
                }
                else
                {
                    value = "Collect Oracle Internal SQL";
                }
            }

            if (value != string.Empty)
            {
                usageDict.Add(key, value);
            }

            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "End - UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL");
            return (usageDict);
        }

        /// <summary>
        /// AdHocSnapshot == 1 leads to a second check, where ActivateByUser chooses between waiting
        /// for the Inspect button and starting at once. Any other AdHocSnapshot value reports a
        /// start at a specific time, so a non-null job always gets an entry.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_InspectSGA_Collection_Time()
        {
            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "Begin - UsageStatistics_Custom_InspectSGA_Collection_Time");
            Dictionary<string, string> usageDict = new Dictionary<string, string>();

            string key = "Collection Time";
            string value = string.Empty;

            if (CurrentJob != null)
            {
                if (CurrentJob.AdHocSnapshot == 1)
                {
                    if (CurrentJob.ActivateByUser == true)
                    {
                        value = "Start collecting when users click the Inspect button";
                    }
                    else
                    {
                        value = "Start collecting immediately";
                    }
                }
                else
                {
                    value = "Start collecting at a specific time";
                }
            }

            if (value != string.Empty)
            {
                usageDict.Add(key, value);
            }

            TLogMessage.SendLog(LogCategory.InspectingInspectSGAUsageStatisticsInvocation, "End - UsageStatistics_Custom_InspectSGA_Collection_Time");
            return (usageDict);
        }

        /// <summary>
        /// Each Collect_ wrapper casts the builder's IDictionary back to Dictionary. This works
        /// only because every builder constructs a Dictionary&lt;string, string&gt;; a builder
        /// returning another IDictionary type would make the cast throw InvalidCastException.
        /// </summary>
        public static void Collect_UsageStatistics_Custom_InspectSGA_Add_Job_Type()
        {
            Dictionary<string, string> customDict = (Dictionary<string, string>)UsageStatistics_Custom_InspectSGA_Add_Job_Type();
            // SendFeatureEvent is called even with an empty dictionary, for example when
            // CurrentJob is null or its InspType is neither SQL nor SESSION.
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Custom Inspect SGA Add Job Type", customDict);
        }

        /// <summary>
        /// For SESSION jobs the builder returns no entry, but the event is still sent with an empty
        /// dictionary.
        /// </summary>
        public static void Collect_UsageStatistics_Custom_InspectSGA_Collecting_Criteria()
        {
            Dictionary<string, string> customDict = (Dictionary<string, string>)UsageStatistics_Custom_InspectSGA_Collecting_Criteria();
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Custom Inspect SGA Collecting Criteria", customDict);
        }

        /// <summary>
        /// For SQL jobs the builder returns no entry, but the event is still sent with an empty
        /// dictionary.
        /// </summary>
        public static void Collect_UsageStatistics_Custom_InspectSGA_Session_Criteria()
        {
            Dictionary<string, string> customDict = (Dictionary<string, string>)UsageStatistics_Custom_InspectSGA_Session_Criteria();
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Custom Inspect SGA Session Criteria", customDict);
        }
        
        /// <summary>
        /// The dictionary sent here holds the SQLType or AllSQL label, or nothing when neither
        /// gives a match.
        /// </summary>
        public static void Collect_UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect()
        {
            Dictionary<string, string> customDict = (Dictionary<string, string>)UsageStatistics_Custom_InspectSGA_SQL_Type_to_Collect();
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Custom Inspect SGA SQL Type to Collect", customDict);
        }

        /// <summary>
        /// Any non-null job sends exactly one collection-time entry; a null job sends an empty
        /// dictionary.
        /// </summary>
        public static void Collect_UsageStatistics_Custom_InspectSGA_Collection_Time()
        {
            Dictionary<string, string> customDict = (Dictionary<string, string>)UsageStatistics_Custom_InspectSGA_Collection_Time();
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Custom Inspect SGA Collection Time", customDict);
        }

        /// <summary>
        /// Any non-null job sends exactly one internal-SQL entry; a null job sends an empty
        /// dictionary.
        /// </summary>
        public static void Collect_UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL()
        {
            Dictionary<string, string> customDict = (Dictionary<string, string>)UsageStatistics_Custom_InspectSGA_Oracle_Internal_SQL();
            UserStatisticsCollector.Instance.SendFeatureEvent("InspectSGA", "Custom Inspect SGA Oracle Internal SQL", customDict);
        }
    }
}
