// Stand-in for the program's framework (Quest.Tuning.Common): small helpers shared by the modules.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public static class TCommon
    {
        public static Icon GetProductIcon()
        {
            return SystemIcons.Application;
        }

        public static void SuspendLayoutCascade(Control aControl)
        {
            aControl.SuspendLayout();
            foreach (Control lChild in aControl.Controls)
                SuspendLayoutCascade(lChild);
        }

        public static void ResumeLayoutCascade(Control aControl)
        {
            foreach (Control lChild in aControl.Controls)
                ResumeLayoutCascade(lChild);
            aControl.ResumeLayout();
        }

        /// <summary>Reads a number written with either '.' or the current culture's separator; 0 when it is none.</summary>
        public static double TryParseDoubleWithConversion(string aText)
        {
            double lValue;
            if (double.TryParse(aText, NumberStyles.Float, CultureInfo.InvariantCulture, out lValue)
                || double.TryParse(aText, NumberStyles.Float, CultureInfo.CurrentCulture, out lValue))
                return lValue;
            return 0;
        }
    }
}
