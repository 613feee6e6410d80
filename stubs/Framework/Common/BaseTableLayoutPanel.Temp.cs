// Stand-in for the program's framework (Quest.Tuning.Common): the table layout panel of the program's forms.
// TEMPORARY (branch wiz) until branch ui's BaseTableLayoutPanel is merged; then delete this file.
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public class BaseTableLayoutPanel : TableLayoutPanel
    {
    }
}
