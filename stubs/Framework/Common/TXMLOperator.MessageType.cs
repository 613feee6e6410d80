// Stand-in for the program's framework (Quest.Tuning.Common): the type of a message that the engine or a
// dispatcher hands to a controller. It rides on the root element of the message as the attribute
// MessageType (e.g. <Message MessageType="ActionWaiting"/>); a root without it (the engine's groups, jobs
// and SQL) is a message of an action in process.
using System;
using System.IO;
using System.Xml;

namespace Quest.Tuning.Common
{
    public enum TMessageType
    {
        ActionWaiting,
        ActionUnableToDispatch,
        ActionInProcess,
        ActionCompleted,
        ActionError
    }

    public static partial class TXMLOperator
    {
        public static TMessageType getMessageType(string aXML)
        {
            using (XmlReader lReader = XmlReader.Create(new StringReader(aXML)))
            {
                lReader.MoveToContent();
                string lType = lReader.GetAttribute("MessageType");
                return lType == null ? TMessageType.ActionInProcess : (TMessageType)Enum.Parse(typeof(TMessageType), lType);
            }
        }

        /// <summary>A message that carries nothing but its type.</summary>
        internal static string getMessageXML(TMessageType aType)
        {
            return string.Format("<Message MessageType=\"{0}\" />", aType);
        }
    }
}
