/*
 * Holds the Inspector settings as one shared instance and keeps them in TConnectionManager's
 * parameter store instead of the registry. ShowAddJobDesc is read once, when Instance is created,
 * and then cached; changes are written back as "T" or "F". The report image mode is read from the
 * store again on every get, and its setter writes the enum name back. The data directory comes
 * from TParaComm.
 */
using System;
using Microsoft.Win32;
using Quest.Tuning.Common;
using Quest.Tuning.Preferences;

namespace Quest.Tuning.Oracle.Inspector
{
	internal sealed class TParaInspector
	{
		private RegistryKey		regHKCUInspector;
		private const string	cInspectorDataDirectory = "Inspector data directory";
		private const string	cReportImageModeSelectedValue ="Report Image Mode Selected Value";
		

		private string			FInspectorDataDirectory;
		private bool			FShowAddJobDesc;
		private TParaBase.RadProp_Generic<TPlanImageMode> FReportImageModeSelectedValue;
		
		/// <summary>
		/// The constructor is private, so Instance is the only object, and the show-job-description
		/// flag is fetched from the store just once, at that point.
		/// </summary>
		private  TParaInspector()
		{
			FShowAddJobDesc = Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.InspectorShowAddJobDesc);
		}

		public static readonly TParaInspector Instance = new TParaInspector();

		public TParaBase.RadProp_Generic<TPlanImageMode> ReportImageModeSelectedValue 
		{
			// retrieve from db instead of registry
			get { 
				TPlanImageMode planImageMode;
				// If the stored text is not a TPlanImageMode name or number, TryParse returns
				// false and ExecutionFromDmPl is used instead.
				bool success = Enum.TryParse<TPlanImageMode>(
					Oracle.ConnectionPoolWrapper.TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.InspectorReportImageModeSelectedValue),
					out planImageMode );
				if( success == true ) {
					FReportImageModeSelectedValue =	new TParaBase.RadProp_Generic<TPlanImageMode>(cReportImageModeSelectedValue, planImageMode); 
				}
				else {
					FReportImageModeSelectedValue =	new TParaBase.RadProp_Generic<TPlanImageMode>(cReportImageModeSelectedValue, TPlanImageMode.ExecutionFromDmPl); // default in case of invalid value
				}
				return FReportImageModeSelectedValue;
			}
			set {
				FReportImageModeSelectedValue = value;
				// The value is saved as the enum's name, which the getter's TryParse reads back.
				Oracle.ConnectionPoolWrapper.TConnectionManager.SetParameterValue(TParaBase.ParameterKey.InspectorReportImageModeSelectedValue, FReportImageModeSelectedValue.Value.ToString());
			}
		}

		public string InspectorDataDirectory
		{
			get {
				return Oracle.Common.TParaComm.Instance.InspectorDataDirectory;
			}
		}
		
		public bool ShowAddJobDesc
		{
			get { return FShowAddJobDesc;}

			set 
			{
				// The store is only written when the flag actually changes, so setting the same
				// value twice does nothing.
				if ( FShowAddJobDesc != value ) 
				{
					FShowAddJobDesc = value ;
					if(FShowAddJobDesc) 
					{
						Oracle.ConnectionPoolWrapper.TConnectionManager.SetParameterValue(TParaBase.ParameterKey.InspectorShowAddJobDesc, "T");
					}
					else 
					{
						Oracle.ConnectionPoolWrapper.TConnectionManager.SetParameterValue(TParaBase.ParameterKey.InspectorShowAddJobDesc, "F");
					}				
				}
			}
		}
	}
}
