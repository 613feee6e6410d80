// Stand-in for the program's framework (Quest.Tuning.Common): an XML document that resolves no external
// entities or DTDs, for XML that comes from the engine or from files.
using System.Xml;

namespace Quest.Tuning.Common
{
    public class SecurityXmlDocument : XmlDocument
    {
        public SecurityXmlDocument()
        {
            XmlResolver = null;
        }
    }
}
