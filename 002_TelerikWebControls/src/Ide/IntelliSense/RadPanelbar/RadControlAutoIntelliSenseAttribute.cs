using System;

namespace Telerik.WebControls.Ide.IntelliSense.RadPanelbar
{
	/// <summary>
	/// Adds additional intellisense namespace based on in the docs defined elements
	/// </summary>
	[AttributeUsage(AttributeTargets.Class,AllowMultiple=false)]
	internal class RadControlAutoIntelliSenseAttribute:System.Attribute
	{

		/// <summary>
		/// Records the IntelliSense namespace for the attributed control class; only one may be
		/// applied per class.
		/// </summary>
		public RadControlAutoIntelliSenseAttribute(string intellisenseNamespace)
		{
			this._ControlSpecifficNamespace = intellisenseNamespace;
		}

		#region Data
		/// <summary>
		/// Stays empty until the constructor sets it.
		/// </summary>
		private string _ControlSpecifficNamespace = string.Empty;

		#endregion

		#region Properties
		public string ControlSpecifficNamespace
		{
			get{return _ControlSpecifficNamespace;}
		}
		#endregion
	}
}
