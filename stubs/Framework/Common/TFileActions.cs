// Stand-in for the program's framework (Quest.Tuning.Common): file dialog filters.
namespace Quest.Tuning.Common
{
    public static class TFileActions
    {
        public static string FilterXml
        {
            get { return "XML files (*.xml)|*.xml|All files (*.*)|*.*"; }
        }
    }
}
