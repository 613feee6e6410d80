// Stand-in for the program's framework (Quest.Tuning.Common): reading and writing the XML nodes of the
// messages that pass between the module, its controller and the engine.
using System.Text;
using System.Xml;

namespace Quest.Tuning.Common
{
    public static partial class TXMLOperator
    {
        /// <summary>Indented, so that a reader that reads a whole node and then calls Read lands on
        /// the whitespace before the next element, not on the element itself.</summary>
        public static XmlWriterSettings InterWriteSettings
        {
            get
            {
                return new XmlWriterSettings { Indent = true, Encoding = Encoding.Unicode, OmitXmlDeclaration = false };
            }
        }

        /// <summary>Moves the reader to the next element named aNodeName (or stays on it); false at the end.</summary>
        public static bool gotoNode(XmlReader aReader, string aNodeName)
        {
            if (aReader.NodeType == XmlNodeType.Element && aReader.Name == aNodeName)
                return true;
            while (aReader.Read())
            {
                if (aReader.NodeType == XmlNodeType.Element && aReader.Name == aNodeName)
                    return true;
            }
            return false;
        }

        /// <summary>The current element with its children as a string; the reader moves past it.</summary>
        public static string readNodeTreeString(XmlReader aReader)
        {
            return aReader.ReadOuterXml();
        }

        /// <summary>The text (or CDATA) of the current element; the reader moves past it.</summary>
        public static string readNodeValue(XmlReader aReader)
        {
            return aReader.ReadElementContentAsString();
        }

        public static void WriteNode(XmlWriter aWriter, string aName, string aValue, bool aCData)
        {
            aWriter.WriteStartElement(aName);
            if (aCData)
                aWriter.WriteCData(aValue);
            else
                aWriter.WriteString(aValue);
            aWriter.WriteEndElement();
        }
    }
}
