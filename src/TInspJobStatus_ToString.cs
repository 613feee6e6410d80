/*
 * Maps the listed TInspJobStatus values to their display text in the rcInspectorUI resources
 * through one switch; a status with no matching case gets an empty string.
 */
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Inspector
{
	/// <summary>
	/// Returns the display text of an inspect job status.
	/// </summary>
	public static class TInspJobStatus_ToString
	{
		public static string Text(TInspJobStatus aJobStatus)
		{
			// Stays empty when the status matches none of the cases below, so a value outside them
			// returns "" instead of throwing.
			string result = "";

			switch (aJobStatus)
			{
				case TInspJobStatus.NOTAssigned:
				{
					result = rcInspectorUI.TInspJobStatus_NOTAssigned;
					break;
				}
				case TInspJobStatus.New:
				{
					result = rcInspectorUI.TInspJobStatus_New;
					break;
				}
				case TInspJobStatus.WaitingForInspect:
				{
					result = rcInspectorUI.TInspJobStatus_WaitingForInspect;
					break;
				}
				case TInspJobStatus.Inspecting:
				{
					result = rcInspectorUI.TInspJobStatus_Inspecting;
					break;
				}
				case TInspJobStatus.Error:
				{
					result = rcInspectorUI.TInspJobStatus_Error;
					break;
				}
				case TInspJobStatus.Aborted:
				{
					result = rcInspectorUI.TInspJobStatus_Aborted;
					break;
				}
				case TInspJobStatus.Complete:
				{
					result = rcInspectorUI.TInspJobStatus_Complete;
					break;
				}
				case TInspJobStatus.PreparingSQL:
				{
					result = rcInspectorUI.TInspJobStatus_PreparingSQL;
					break;
				}
				case TInspJobStatus.Terminating  :
				{
					result = rcInspectorUI.TInspJobStatus_Terminating;
					break;
				}
				case TInspJobStatus.InQuenetoInspect :
				{
					result = rcInspectorUI.TInspJobStatus_InQuenetoInspect;
					break;
				}
		}
			
			return result;
	  }
	}
}
