// Stand-in for the program's connection manager (Quest.Tuning.Oracle.ConnectionPoolWrapper): the stored
// parameter values, kept in Parameters.xml of the settings folder and read back from it.
using System.IO;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Preferences;

namespace Quest.Tuning.Oracle.ConnectionPoolWrapper
{
    public static partial class TConnectionManager
    {
        private static readonly object FParameterLock = new object();

        private static string ParameterFile
        {
            get { return Path.Combine(TStandInSettings.Folder, "Parameters.xml"); }
        }

        /// <summary>"T" (or "True") reads as true; a missing value reads as false.</summary>
        public static bool GetBolParameterValue(TParaBase.ParameterKey aKey)
        {
            string lValue = GetStrParameterValue(aKey);
            return lValue == "T" || string.Equals(lValue, "True", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Returns "" for a parameter never set.</summary>
        public static string GetStrParameterValue(TParaBase.ParameterKey aKey)
        {
            lock (FParameterLock)
            {
                XmlElement lNode = (XmlElement)LoadParameters().DocumentElement.SelectSingleNode(aKey.ToString());
                return lNode == null ? "" : lNode.InnerText;
            }
        }

        public static void SetParameterValue(TParaBase.ParameterKey aKey, string aValue)
        {
            lock (FParameterLock)
            {
                XmlDocument lDoc = LoadParameters();
                XmlNode lNode = lDoc.DocumentElement.SelectSingleNode(aKey.ToString()) ?? lDoc.DocumentElement.AppendChild(lDoc.CreateElement(aKey.ToString()));
                lNode.InnerText = aValue;
                lDoc.Save(ParameterFile);
            }
        }

        private static XmlDocument LoadParameters()
        {
            XmlDocument lDoc = new XmlDocument();
            if (File.Exists(ParameterFile))
                lDoc.Load(ParameterFile);
            else
                lDoc.AppendChild(lDoc.CreateElement("Parameters"));
            return lDoc;
        }
    }
}
