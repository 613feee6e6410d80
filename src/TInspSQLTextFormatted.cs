/*
 * Formatting states; an unassigned value reads as Unknown, which is 0.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    public enum TInspSQLTextFormatted
    {
        Unknown = 0,
        True = 1,
        False = 2
    }
}
