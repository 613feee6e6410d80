// Stand-in for the program's error handler (Quest.Tuning.Common): logs an error and, when asked, shows it.
using System.Windows.Forms;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.Common
{
    public static class TWinErrHandler
    {
        public static void SetErrorMessage(string aClass, string aMethod, string aModule, string aMessage, bool aShow)
        {
            TLogMessage.SendError(LogCategory.MethodInvocationError, string.Format("{0}.{1} ({2}): {3}", aClass, aMethod, aModule, aMessage));
            if (aShow)
                Quest.Tuning.MessageBox.ShowMessage.Error(aMessage, aModule, MessageBoxButtons.OK);
        }

        public static void SetExceptionMessage(string aClass, string aMethod, string aModule, string aMessage, bool aShow, string aCallStack)
        {
            SetErrorMessage(aClass, aMethod, aModule, aMessage + "\r\n" + aCallStack, false);
            if (aShow)
                Quest.Tuning.MessageBox.ShowMessage.Error(aMessage, aModule, MessageBoxButtons.OK);
        }
    }
}
