// Stand-in for the program's framework (Quest.Tuning.Common): how values are shown to the user.
using System;
using System.Globalization;

namespace Quest.Tuning.Common
{
    public static class DisplayFormat
    {
        public static string ToDisplay(DateTime aValue)
        {
            return aValue.ToString("g", CultureInfo.CurrentCulture);
        }

        public static string ToDisplay(int aValue)
        {
            return aValue.ToString("N0", CultureInfo.CurrentCulture);
        }

        /// <summary>Decimals are shown only where the value has them.</summary>
        public static string ToDisplayFloatOptional(double aValue)
        {
            return aValue.ToString("#,0.####", CultureInfo.CurrentCulture);
        }

        public static string ToDisplayFullLong(DateTime aValue)
        {
            return aValue.ToString("F", CultureInfo.CurrentCulture);
        }

        /// <summary>A number is shown in the number format; anything else as its text.</summary>
        public static string ToTryParseDisplay(object aValue)
        {
            double lNumber;
            string lText = Convert.ToString(aValue, CultureInfo.InvariantCulture);
            if (double.TryParse(lText, NumberStyles.Float, CultureInfo.InvariantCulture, out lNumber))
                return ToDisplayFloatOptional(lNumber);
            return Convert.ToString(aValue, CultureInfo.CurrentCulture);
        }

        /// <summary>Reads a number as ToDisplay shows it.</summary>
        public static bool TryParse(string aText, out int aValue)
        {
            return int.TryParse(aText, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out aValue);
        }
    }
}
