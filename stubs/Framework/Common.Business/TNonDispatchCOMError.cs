// Stand-in for the program's framework (Quest.Tuning.Common.Business): an error that the engine reports in
// a reply instead of a result: the document <Error MessageType="ActionError">text</Error>.
using System;
using System.Xml;
using Quest.Tuning.Common;

namespace Quest.Tuning.Common.Business
{
    public class TNonDispatchCOMError : Exception
    {
        private string FMessage = "";

        public override string Message
        {
            get { return FMessage; }
        }

        /// <summary>True, with the error's text as Message, when aXML is an engine error document.</summary>
        public bool loadXML(string aXML)
        {
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            try
            {
                lDoc.LoadXml(aXML);
            }
            catch (XmlException)
            {
                return false;
            }
            if (lDoc.DocumentElement.Name != "Error")
                return false;
            FMessage = lDoc.DocumentElement.InnerText;
            return true;
        }

        /// <summary>The error document that loadXML reads.</summary>
        internal static string ToXML(string aMessage)
        {
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            XmlElement lError = lDoc.CreateElement("Error");
            lError.SetAttribute("MessageType", TMessageType.ActionError.ToString());
            lError.InnerText = aMessage;
            lDoc.AppendChild(lError);
            return lDoc.OuterXml;
        }
    }
}
