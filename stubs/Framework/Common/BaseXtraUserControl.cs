// Stand-in for the program's framework (Quest.Tuning.Common): the base of the program's DevExpress user controls.
using System.Drawing;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Common
{
    public class BaseXtraUserControl : XtraUserControl
    {
        /// <summary>Called by CustomFontUtil with the font chosen for the kind the control subscribed to.</summary>
        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
        }
    }
}
