// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): what the business objects share to
// write and read their XML (one element per set value; lists as <Item> children).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    internal static class TBusinessXML
    {
        public static XmlWriter CreateWriter(StringBuilder aOut)
        {
            XmlWriter lWriter = XmlWriter.Create(aOut, TXMLOperator.InterWriteSettings);
            lWriter.WriteStartDocument();
            return lWriter;
        }

        /// <summary>Copies the root element of aXML (another object's ToXML) into aWriter.</summary>
        public static void WriteXML(XmlWriter aWriter, string aXML)
        {
            using (XmlReader lReader = XmlReader.Create(new StringReader(aXML)))
            {
                lReader.MoveToContent();
                aWriter.WriteNode(lReader, true);
            }
        }

        public static void Write(XmlWriter aWriter, string aName, string aValue)
        {
            if (aValue != null)
                aWriter.WriteElementString(aName, aValue);
        }

        public static void Write(XmlWriter aWriter, string aName, int aValue, int aUnset)
        {
            if (aValue != aUnset)
                aWriter.WriteElementString(aName, XmlConvert.ToString(aValue));
        }

        public static void Write(XmlWriter aWriter, string aName, double aValue)
        {
            if (aValue != -1)
                aWriter.WriteElementString(aName, XmlConvert.ToString(aValue));
        }

        public static void Write(XmlWriter aWriter, string aName, DateTime aValue)
        {
            if (aValue != DateTime.MinValue)
                aWriter.WriteElementString(aName, XmlConvert.ToString(aValue, XmlDateTimeSerializationMode.Unspecified));
        }

        public static void Write(XmlWriter aWriter, string aName, List<string> aValue)
        {
            if (aValue == null || aValue.Count == 0)
                return;
            aWriter.WriteStartElement(aName);
            foreach (string lItem in aValue)
                aWriter.WriteElementString("Item", lItem);
            aWriter.WriteEndElement();
        }

        /// <summary>The first element named aName in aXML (the root included), or null.</summary>
        public static XmlElement Find(string aXML, string aName)
        {
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            lDoc.LoadXml(aXML);
            if (lDoc.DocumentElement.Name == aName)
                return lDoc.DocumentElement;
            return (XmlElement)lDoc.DocumentElement.GetElementsByTagName(aName)[0];
        }

        public static void ForEach(string aXML, string aName, Action<XmlElement> aAction)
        {
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            lDoc.LoadXml(aXML);
            foreach (XmlElement lElement in lDoc.GetElementsByTagName(aName))
                aAction(lElement);
        }

        public static List<string> ReadList(XmlElement aList)
        {
            List<string> lItems = new List<string>();
            foreach (XmlNode lItem in aList.SelectNodes("Item"))
                lItems.Add(lItem.InnerText);
            return lItems;
        }

        public static DateTime ReadDate(string aText)
        {
            return XmlConvert.ToDateTime(aText, XmlDateTimeSerializationMode.Unspecified);
        }
    }
}
