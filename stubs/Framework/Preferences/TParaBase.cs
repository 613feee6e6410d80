// Stand-in for the program's preferences (Quest.Tuning.Preferences): the keys of the stored
// parameters and a named preference value.
namespace Quest.Tuning.Preferences
{
    public class TParaBase
    {
        public enum ParameterKey
        {
            InspectorShowAddJobDesc,
            InspectorReportImageModeSelectedValue
        }

        public class RadProp_Generic<T>
        {
            private readonly string FName;

            public RadProp_Generic(string aName, T aValue)
            {
                FName = aName;
                Value = aValue;
            }

            public T Value { get; set; }
        }
    }
}
