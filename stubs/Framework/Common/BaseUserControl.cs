// Stand-in for the program's framework (Quest.Tuning.Common): the base of a module's main control. The host joins
// it to the module's controller through two delegates, one answered at once and one by dispatcher threads; the
// controller reaches it back through ExecuteInUI.
using System.Drawing;
using System.Windows.Forms;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Common
{
    public class BaseUserControl : UserControl
    {
        /// <summary>aLocation: the module the control belongs to; its controller is registered under the same location.</summary>
        public BaseUserControl(TMessageLocation aLocation)
        {
        }

        /// <summary>Runs a command in the controller and returns its answer (the controller's ProcessUIRequest).</summary>
        public TExecuteInController ExecuteInController { get; set; }

        /// <summary>Hands a command to the controller's dispatcher threads (the controller's ProcessUIRequest_Dispatcher);
        /// the answers come back through ExecuteInUI.</summary>
        public TExecuteInController ExecuteInController_Dispatcher { get; set; }

        /// <summary>An action of the controller for the UI; the module's control overrides it.</summary>
        public virtual object ExecuteInUI(object aAction, object aObject)
        {
            return null;
        }

        public virtual void UseCustomFont(CustomFontUserType aType, Font aFont)
        {
            Font = aFont;
        }
    }
}
