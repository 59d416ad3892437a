/*
 * Stores panelbar state inside a shared ASP.NET StateBag by putting a prefix in front of every
 * key. Each PanelbarObjectWithState wraps the given bag in a PanelbarStateBag and reads and writes
 * through its internal ViewState indexer.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// This class is used to store data which persists during the post-backs
	/// </summary>
	internal class PanelbarStateBag
	{
		#region Constructors

		/// <summary>
		/// Neither argument is checked here, so a null owner bag fails only on the first indexer
		/// use.
		/// </summary>
		public PanelbarStateBag( string keyPrefix, StateBag ownerStateBag )
		{
			_ownerStateBag = ownerStateBag;
			_keyPrefix = keyPrefix;
		}

		#endregion

		#region Private members

		private StateBag _ownerStateBag;
		private string _keyPrefix;

		#endregion

		#region Public properties

		public object this[ string Key ]
		{
			// Example: with prefix "Item0_", key "Text" reads and writes the owner entry
			// "Item0_Text".
			get { return _ownerStateBag[ _keyPrefix + Key ]; }
			set { _ownerStateBag[ _keyPrefix + Key ] = value; }
		}

		#endregion
	}

	/// <summary>
	/// This class encapsulates the ViewState StateBag. 
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class PanelbarObjectWithState
	{
		#region Constructors

		public PanelbarObjectWithState( string keyPrefix, StateBag viewState )
		{
			_viewState = new PanelbarStateBag( keyPrefix, viewState );
		}

		#endregion

		#region Private members

		private PanelbarStateBag _viewState;

		#endregion

		#region Public properties

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal PanelbarStateBag ViewState
		{
			get{ return _viewState; }
		}

		#endregion

		#region Public methods

		public override string ToString()
		{
			// An empty string leaves the expandable designer row without summary text.
			return String.Empty;
		}

		#endregion
	}
}
