// Stand-in for the program's font preferences (Quest.Tuning.Common): the controls that follow a custom
// font per kind of use. A subscriber gets the font of its kind at once, through its UseCustomFont.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    public enum CustomFontUserType
    {
        Default,
        Grid,
        DataGrid,
        GetSqlPlus,
        ucInspector,
        Wizard,
        ORAINSP,
        DevExpress
    }

    public static class CustomFontUtil
    {
        private static readonly List<object> FUsers = new List<object>();

        public static void Subscribe(CustomFontUserType aType, object aUser)
        {
            lock (FUsers)
                FUsers.Add(aUser);
            var lMethod = aUser.GetType().GetMethod("UseCustomFont", new[] { typeof(CustomFontUserType), typeof(Font) });
            if (lMethod != null)
                lMethod.Invoke(aUser, new object[] { aType, Control.DefaultFont });
        }

        public static void Unsubscribe(object aUser)
        {
            lock (FUsers)
                FUsers.RemoveAll(u => u == aUser);
        }
    }
}
