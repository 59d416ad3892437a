/*
 * Holds the child RadPanelItems of one container, the owner, and keeps each item's owner, panelbar
 * link, generated ID and view-state tracking in step as items are added, inserted or removed.
 * Public adds go through AddAt, which assigns an index-based ID, sets the owner and, once a
 * panelbar is attached, moves the selection to the new item and sets up the items. SetUpItems and
 * SetParent push the panelbar reference down through every child collection. View state is saved
 * as an array ordered by position and loaded back by position.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Manages and provides access to the child nodes of a parent node
	/// </summary>
	public class RadPanelItemCollection : CollectionBase, IStateManager
	{
		#region Data Members

		/// <summary>
		/// Stays null until SetUpItems, SetParent or a parent's AddDataBoundItem sets it; while
		/// null, AddAt skips selection handling and item setup.
		/// </summary>
		private RadPanelbar _panelbar;
		private IRadPanelItemContainer _owner;
		private bool _isTrackingViewState = false;

		#endregion

		#region Constructors

		public RadPanelItemCollection(IRadPanelItemContainer owner)
		{
			_owner = owner;
		}

		#endregion

		#region Properties

		internal RadPanelbar Panelbar
		{
			get
			{
				return _panelbar;
			}
		}

		#endregion

		#region Methods

		public void Add(RadPanelItem item)
		{
			// Appending leaves earlier indexes unchanged, so only the new item's ID is generated.
			AddAt(this.List.Count, item, false);
		}
		public void AddRange(RadPanelItem[] items)
		{
			if (items != null)
			{
				foreach (RadPanelItem item in items)
				{
					this.Add(item);
				}
			}
		}
		public void Insert(int index, RadPanelItem item)
		{
			// Inserting shifts later items, so all IDs are regenerated; inserting at 0 into items
			// "p0" and "p1" renumbers the three items as "p0", "p1" and "p2".
			AddAt(index, item, true);
		}
		private void AddAt(int index, RadPanelItem item, bool regenerateIds)
		{	
			this.List.Insert(index, item);
			this.GenerateItemId(item);
			if (regenerateIds)
			{
				this.RegenerateItemsId();
			}
			item.Owner = _owner;
			if (_panelbar != null)
			{
				if (item.Selected)
				{					
					// Every item returned by GetAllItems is deselected before the new item is
					// reselected, so the new item ends up as the selected one.
					foreach (RadPanelItem panelItem in _panelbar.GetAllItems())
					{
						panelItem.Selected = false;
					}
					item.Selected = true;
				}				
				this.SetUpItems(_panelbar);
			}
			
			// Keep track of view state changes
			if (_isTrackingViewState)
			{
				TrackPanelItemState(item);
				item.SetDirty();
			}
		}
		/// <summary>
		/// Used while data binding and expects _panelbar to be set, because items without an owner
		/// are passed to its SetUpPanelItem together with their data object.
		/// </summary>
		internal void AddDataBoundItem(RadPanelItem item, object dataObject)
		{
			this.List.Add(item);
			this.GenerateItemId(item);
			item.Items._panelbar = _panelbar;				
			if (item.Owner == null)
			{
				item.Owner = _owner;
				_panelbar.SetUpPanelItem(_owner, item, dataObject, true);
			}
			
			// Keep track of view state changes
			if (_isTrackingViewState)
			{
				TrackPanelItemState(item);
				item.SetDirty();
			}
		}
		private void RegenerateItemsId()
		{
			foreach (RadPanelItem item in this)
			{
				this.GenerateItemId(item);
			}
		}
		private void GenerateItemId(RadPanelItem item)
		{
			// IDs are only assigned when an HTTP context exists.
			if (HttpContext.Current != null)
			{
				item.SetID("p" + IndexOf(item));
			}
		}
		
		// set up all items
		internal void SetUpItems(RadPanelbar radPanelbar)
		{
			_panelbar = radPanelbar;
			foreach (RadPanelItem item in this.List)
			{
				// Only items not yet attached to a panelbar are set up, but the recursion into
				// children runs for every item.
				if (item.Panelbar == null)
				{
					_panelbar.SetUpPanelItem(_owner, item, null, false);
				}
				item.Items.SetUpItems(radPanelbar);
			}
		}
		
		public int IndexOf(RadPanelItem item)
		{
			return this.List.IndexOf(item);
		}
		public bool Contains(RadPanelItem item)
		{
			return this.List.Contains(item);
		}
		public void Remove(RadPanelItem item)
		{
			RemoveAt(IndexOf(item));
		}
		public void RemoveAt(int index)
		{
			RadPanelItem item = this[index];
			// The child collection and the owner's Controls are detached before the item leaves
			// the list, and the remaining items are renumbered afterwards.
			item.Items._panelbar = null;
			((Control)_owner).Controls.Remove(item);
			this.List.RemoveAt(index);
			this.RegenerateItemsId();
		}
		public void Clear()
		{
			this.List.Clear();
			((Control)_owner).Controls.Clear();
		}

		#endregion

		#region Properties

		public RadPanelItem this[int index]
		{
			get
			{
				return (RadPanelItem) this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		#endregion

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				object[] viewState = (object[]) savedState;
				// Entries merge by position: with 2 items and 4 saved entries, entries 0 and 1
				// load into the existing items and entries 2 and 3 create new items; null entries
				// create nothing.
				int viewStateLength = Math.Min(this.List.Count, viewState.Length);
				int i;

				// Merge the view state to the existing panel items
                for (i = 0; i < viewStateLength; i++)
				{
					((IStateManager) this[i]).LoadViewState(viewState[i]);
				}

				// Add the rest of the panel items to the collection
				for (i = this.List.Count; i < viewState.Length; i++)
				{
					if (viewState[i] != null)
					{
                        RadPanelItem node = new RadPanelItem();
						// Adding first gives the new item its owner and ID before its own state is
						// loaded.
						this.Add(node);
						((IStateManager) node).LoadViewState(viewState[i]);
					}
				}
			}
		}

		object IStateManager.SaveViewState()
		{	
			int itemCount = this.List.Count;
			object[] savedState = new object[itemCount];
			bool itemHasState = false;
			
			// Gather the view state for all nodes
			for (int i=0; i<itemCount; i++)
			{
				savedState[i] = ((IStateManager) this.List[i]).SaveViewState();
				if (savedState[i] != null)
				{
					itemHasState = true;
				}
			}
			
			// Returning null when no item has state lets an empty or unchanged collection save
			// nothing.
			if (! itemHasState)
			{
				return null;
			}

			return savedState;
		}

		void IStateManager.TrackViewState()
		{
			// Items added later start tracking in AddAt or AddDataBoundItem instead.
			if (! _isTrackingViewState)
			{
				_isTrackingViewState = true;
				int itemCount = this.List.Count;
				
				// Track each item
				for (int i=0; i<itemCount; i++)
				{
					TrackPanelItemState(this[i]);
				}
			}
		}

		private void TrackPanelItemState(RadPanelItem item)
		{
			((IStateManager) item).TrackViewState();
		}

		#endregion 

		internal void SetParent(RadPanelbar RadPanelbar)
		{
			this._panelbar = RadPanelbar;
			foreach (RadPanelItem item in this.List)
			{				
				item.Items.SetParent(RadPanelbar);
			}
		}

		/// <summary>
		/// Searches only this level, not child items; the first match wins and null means none
		/// matched.
		/// </summary>
		public RadPanelItem FindItemByText(string text)
		{
			foreach (RadPanelItem item in this)
			{
				if (item.Text == text)
				{
					return item;
				}				
			}
			return null;
		}

		public RadPanelItem FindItemByValue(string value)
		{
			foreach (RadPanelItem item in this)
			{
				if (item.Value == value)
				{
					return item;
				}				
			}
			return null;
		}

		public RadPanelItem FindItemByUrl(string url)
		{
			foreach (RadPanelItem item in this)
			{
				// Compares the resolved NavigateUrl, so the url argument must be given in resolved
				// form.
				if (item.ResolveUrl(item.NavigateUrl) == url)
				{
					return item;
				}				
			}
			return null;
		}
	}
}
