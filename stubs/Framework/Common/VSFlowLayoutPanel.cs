// Stand-in for the program's framework (Quest.Tuning.Common): the program's flow layout panel.
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public class VSFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
