/*
 * Declares an empty class, internal by default, with no members yet.
 */
namespace Quest.Tuning.Oracle.Inspector
{
    class Constants
    {
    }
}
