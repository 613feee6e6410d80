// Stand-in for the program's framework (Quest.Tuning.Common): the base of the program's DevExpress forms.
using System.Drawing;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Common
{
    public class BaseXtraForm : XtraForm
    {
        /// <summary>Called by CustomFontUtil with the font chosen for the kind the form subscribed to.</summary>
        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
        }
    }
}
