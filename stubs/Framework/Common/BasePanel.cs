// Stand-in for the program's framework (Quest.Tuning.Common): the program's plain panel.
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public class BasePanel : Panel
    {
    }
}
