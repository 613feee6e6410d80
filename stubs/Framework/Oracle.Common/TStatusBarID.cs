// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the text panels of the status bar.
namespace Quest.Tuning.Oracle.Common
{
    public enum TStatusBarID
    {
        TextStatusBar_Inspector
    }
}
