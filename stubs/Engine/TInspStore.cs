// Stand-in for the native inspection engine QTInspLib.dll: its store. Groups, their jobs and each job's
// collected SQL outlive the program as XML files in the folder that the environment variable
// INSPECTOR_ENGINE_STORE names, by default QTInspLib in the settings folder (TStandInSettings):
//   Groups.xml       <Store NextGroupID=".." NextJobID=".."><Group>..<Jobs><Job>..</Job></Jobs></Group></Store>
//   SQLs_<JobID>.xml <SQLs><SQL>..</SQL></SQLs>, each SQL as the module's InspSQL reads it (SQLID, SQLStat
//                    columns, SQLText, SQLPlan, DBMSXPlan, UserComment).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Quest.Tuning.Common;

namespace QTInspLib
{
    public static class TInspStore
    {
        internal static readonly object Lock = new object();

        public static string Folder
        {
            get
            {
                string lFolder = Environment.GetEnvironmentVariable("INSPECTOR_ENGINE_STORE");
                if (string.IsNullOrEmpty(lFolder))
                    lFolder = Path.Combine(TStandInSettings.Folder, "QTInspLib");
                return Directory.CreateDirectory(lFolder).FullName;
            }
        }

        internal static XmlDocument LoadGroups()
        {
            return Load(Path.Combine(Folder, "Groups.xml"), "<Store NextGroupID=\"1\" NextJobID=\"1\" />");
        }

        internal static void SaveGroups(XmlDocument aStore)
        {
            aStore.Save(Path.Combine(Folder, "Groups.xml"));
        }

        internal static XmlDocument LoadSQLs(string aJobID)
        {
            return Load(SQLsFile(aJobID), "<SQLs />");
        }

        internal static void SaveSQLs(string aJobID, XmlDocument aSQLs)
        {
            aSQLs.Save(SQLsFile(aJobID));
        }

        internal static void DeleteSQLs(string aJobID)
        {
            File.Delete(SQLsFile(aJobID));
        }

        /// <summary>Keeps SQL collected for a job (each a &lt;SQL&gt; document; one with the SQLID of a kept SQL
        /// replaces it) and sets the job's SQLInspected to the number kept.</summary>
        public static void AddJobSQLs(string aJobID, IEnumerable<string> aSQLs)
        {
            lock (Lock)
            {
                XmlDocument lSQLs = LoadSQLs(aJobID);
                foreach (string lXML in aSQLs)
                {
                    SecurityXmlDocument lSQL = new SecurityXmlDocument();
                    lSQL.LoadXml(lXML);
                    XmlElement lOld = TInspLib.FindSQL(lSQLs, TInspLib.Value(lSQL.DocumentElement, "SQLID"));
                    if (lOld != null)
                        lSQLs.DocumentElement.RemoveChild(lOld);
                    lSQLs.DocumentElement.AppendChild(lSQLs.ImportNode(lSQL.DocumentElement, true));
                }
                SaveSQLs(aJobID, lSQLs);
                XmlDocument lStore = LoadGroups();
                foreach (XmlElement lJob in lStore.SelectNodes("/Store/Group/Jobs/Job"))
                    if (TInspLib.Value(lJob, "JobID") == aJobID)
                        TInspLib.SetValue(lJob, "SQLInspected", lSQLs.DocumentElement.SelectNodes("SQL").Count.ToString());
                SaveGroups(lStore);
            }
        }

        private static string SQLsFile(string aJobID)
        {
            return Path.Combine(Folder, "SQLs_" + int.Parse(aJobID) + ".xml");
        }

        private static XmlDocument Load(string aFile, string aEmpty)
        {
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            if (File.Exists(aFile))
                lDoc.Load(aFile);
            else
                lDoc.LoadXml(aEmpty);
            return lDoc;
        }
    }
}
