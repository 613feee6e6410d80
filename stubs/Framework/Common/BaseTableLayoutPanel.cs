// Stand-in for the program's framework (Quest.Tuning.Common): the table layout panel of the program's forms.
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public class BaseTableLayoutPanel : TableLayoutPanel
    {
        public BaseTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
