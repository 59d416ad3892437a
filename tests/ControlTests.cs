/*
 * Tests the panelbar control and its item collection directly in the test process. The tests cover
 * adding, inserting and removing items, exclusive selection, view-state round trips, data binding
 * from several kinds of source, script settings output, and posted expand state. xUnit builds a
 * new instance for each test, so the constructor gives every test a fresh request and Dispose
 * clears it afterwards. Texts flattens an item tree into one "ID=Text(children)" string, so a
 * whole hierarchy can be checked with a single assertion.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using Telerik.WebControls;
using Telerik.WebControls.Serialization.Panelbar;
using Xunit;

// The request that ControlTests set up must not reach the site's tests, which make requests of their own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PanelbarTests
{
	/// <summary>
	/// The control as a page's code uses it, inside a request (items get their IDs only there).
	/// </summary>
	public class ControlTests : IDisposable
	{
		public ControlTests()
		{
			// The request has an empty file name and query, and the response writes to
			// TextWriter.Null, so any rendered output is discarded.
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
		}

		public void Dispose()
		{
			// HttpContext.Current is static, so it is cleared here to keep it from reaching later
			// tests in the same process.
			HttpContext.Current = null;
		}

		private static RadPanelItem Item(string text)
		{
			RadPanelItem item = new RadPanelItem();
			item.Text = text;
			return item;
		}

		/// <summary>
		/// The collection is walked recursively, and each child collection appears in parentheses
		/// after its owner. For example, A with child A1 followed by B gives "p0=A(p0=A1) p1=B".
		/// The final Trim removes the trailing space.
		/// </summary>
		private static string Texts(RadPanelItemCollection items)
		{
			string texts = "";
			foreach (RadPanelItem item in items)
			{
				// An item with no children gets no parentheses at all, not empty ones.
				texts += item.GetID() + "=" + item.Text + (item.Items.Count > 0 ? "(" + Texts(item.Items) + ")" : "") + " ";
			}
			return texts.Trim();
		}

		[Fact]
		public void ItemCollectionAddsInsertsAndRemovesItemsUnderTheirOwner()
		{
			RadPanelbar panelbar = new RadPanelbar();
			RadPanelItem a = Item("A");
			RadPanelItem inserted = Item("I");
			panelbar.Items.Add(a);
			panelbar.Items.AddRange(new RadPanelItem[] { Item("B"), Item("C") });
			a.Items.Add(Item("A1"));
			a.Items[0].Value = "a1";
			panelbar.Items.Insert(1, inserted);
			// IDs follow position: inserting at index 1 gives "I" the ID p1 and shifts B and C to
			// p2 and p3. The child collection under A numbers again from p0.
			Assert.Equal("p0=A(p0=A1) p1=I p2=B p3=C", Texts(panelbar.Items));
			Assert.Same(panelbar, inserted.Owner);
			// A nested item still resolves Panelbar to the root control, while its Parent is the
			// item that holds it.
			Assert.Same(panelbar, a.Items[0].Panelbar);
			Assert.Same(a, a.Items[0].Parent);
			// GetAllItems includes nested items, so A, A1, I, B and C make 5.
			Assert.Equal(5, panelbar.GetAllItems().Count);
			Assert.Same(a.Items[0], panelbar.FindItemByValue("a1"));
			Assert.Same(inserted, panelbar.Items.FindItemByText("I"));

			panelbar.Items.Remove(inserted);
			panelbar.Items.RemoveAt(0);
			// After "I" is removed and then index 0 (A) is removed, B and C are renumbered to p0
			// and p1.
			Assert.Equal("p0=B p1=C", Texts(panelbar.Items));
			Assert.Null(inserted.Panelbar);
			Assert.False(panelbar.Controls.Contains(inserted));
			// Removing an item that is no longer present throws rather than being ignored.
			Assert.Throws<ArgumentOutOfRangeException>(() => panelbar.Items.Remove(inserted));

			panelbar.Items.Clear();
			// Both counts are summed so that a single assertion shows the items and their child
			// controls were cleared together.
			Assert.Equal(0, panelbar.Items.Count + panelbar.Controls.Count);
		}

		[Fact]
		public void SelectionIsExclusiveOnAddAndOnClick()
		{
			RadPanelbar panelbar = new RadPanelbar();
			RadPanelItem first = Item("First");
			first.Selected = true;
			panelbar.Items.Add(first);
			panelbar.Items.Add(Item("Second"));
			RadPanelItem child = Item("Child");
			child.Selected = true;
			panelbar.Items[1].Items.Add(child);
			// Adding a selected item deselects the earlier selection even across levels: the child
			// under Second clears First.
			Assert.False(first.Selected);
			Assert.Same(child, panelbar.SelectedItem);

			RadPanelItem clicked = null;
			panelbar.ItemClick += delegate(object sender, RadPanelbarEventArgs e) { clicked = e.Item; };
			((IPostBackEventHandler)panelbar).RaisePostBackEvent("0");
			Assert.Same(first, clicked);
			Assert.Same(first, panelbar.SelectedItem);
			Assert.False(child.Selected);
		}

		[Fact]
		public void ItemStateIsMergedByPositionAndExtraEntriesBecomeItems()
		{
			object state = null;
			// The first round has no state, so it builds the page's changes. The later rounds load
			// the previous round's state onto a fresh control that holds only the declared item.
			// Round 2 shows that state saved from restored state round-trips again.
			for (int postback = 0; postback < 3; postback++)
			{
				// Each request builds the item that the markup declares, then loads the state.
				RadPanelbar panelbar = new RadPanelbar();
				panelbar.Items.Add(Item("Declared"));
				IStateManager items = panelbar.Items;
				// Tracking must start before the items are changed in round 0, or the selection
				// and the added items would not be part of the saved state.
				items.TrackViewState();
				// The state is merged by position, so "Declared" picks up its selection, and the
				// extra entries recreate "Added" and its child.
				items.LoadViewState(state);
				if (state == null)
				{
					panelbar.Items[0].Selected = true;
					panelbar.Items.Add(Item("Added"));
					panelbar.Items[1].Items.Add(Item("Child"));
				}
				Assert.Equal("p0=Declared p1=Added(p0=Child)", Texts(panelbar.Items));
				Assert.True(panelbar.Items[0].Selected);
				state = items.SaveViewState();
			}
		}

		[Fact]
		public void DataBindBuildsTheHierarchyFromADataSetMember()
		{
			DataSet dataSet = new DataSet();
			// The "Other" table comes first, so the test shows DataMember choosing Links rather
			// than the first table.
			dataSet.Tables.Add("Other").Columns.Add("Name");
			DataTable links = dataSet.Tables.Add("Links");
			links.Columns.Add("ID", typeof(int));
			links.Columns.Add("ParentID", typeof(int));
			links.Columns.Add("Text");
			links.Columns.Add("Url");
			// Rows are out of order: a child comes before its root. Rows whose ParentID is DBNull
			// become top-level items.
			links.Rows.Add(2, 1, "Child", "/child");
			links.Rows.Add(1, DBNull.Value, "Root", "/root");
			links.Rows.Add(3, 2, "Grandchild", "/grandchild");
			links.Rows.Add(4, DBNull.Value, "Second root", "/second");

			RadPanelbar panelbar = new RadPanelbar();
			panelbar.DataSource = dataSet;
			panelbar.DataMember = "Links";
			panelbar.DataTextField = "Text";
			panelbar.DataValueField = "ID";
			panelbar.DataNavigateUrlField = "Url";
			panelbar.DataFieldID = "ID";
			panelbar.DataFieldParentID = "ParentID";
			ArrayList created = new ArrayList();
			ArrayList bound = new ArrayList();
			panelbar.ItemCreated += delegate(object sender, RadPanelbarEventArgs e) { created.Add(e.Item); };
			// Each item's DataItem is the DataRowView of its row. The expected order shows
			// depth-first binding (Root, Child, Grandchild, Second root), not row order.
			panelbar.ItemDataBound += delegate(object sender, RadPanelbarEventArgs e) { bound.Add(((DataRowView)e.Item.DataItem)["Text"]); };
			IStateManager items = panelbar.Items;
			// Tracking starts before DataBind so the bound items go into the saved state, which is
			// all the restored control has.
			items.TrackViewState();
			panelbar.DataBind();

			Assert.Equal("p0=Root(p0=Child(p0=Grandchild)) p1=Second root", Texts(panelbar.Items));
			// DataValueField is the int ID column, so the value is found by its string form "3".
			RadPanelItem grandchild = panelbar.FindItemByValue("3");
			Assert.Equal("/grandchild", grandchild.NavigateUrl);
			Assert.Same(panelbar, grandchild.Panelbar);
			// One ItemCreated is expected per row, four in all.
			Assert.Equal(4, created.Count);
			Assert.Equal(new object[] { "Root", "Child", "Grandchild", "Second root" }, bound.ToArray());

			// On postback the bound items come back from view state alone.
			RadPanelbar restored = new RadPanelbar();
			((IStateManager)restored.Items).TrackViewState();
			((IStateManager)restored.Items).LoadViewState(items.SaveViewState());
			Assert.Equal(Texts(panelbar.Items), Texts(restored.Items));
			Assert.Equal("/grandchild", restored.FindItemByValue("3").NavigateUrl);
		}

		[Fact]
		public void DataBindReadsEnumerablesTablesAndViewsAsFlatLists()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name");
			table.Rows.Add("Beta");
			table.Rows.Add("Alpha");
			// The row filter drops "Beta", leaving only "Alpha" for the view.
			DataView view = new DataView(table, "Name <> 'Beta'", "", DataViewRowState.CurrentRows);
			object[] sources = { new ArrayList(new string[] { "One", "Two" }), table, view };
			string[] expected = { "p0=One p1=Two", "p0=Beta p1=Alpha", "p0=Alpha" };

			for (int i = 0; i < sources.Length; i++)
			{
				RadPanelbar panelbar = new RadPanelbar();
				// The "Replaced" item is absent from every expected string, so DataBind replaces
				// existing items instead of appending to them.
				panelbar.Items.Add(Item("Replaced"));
				// With an empty DataTextField, each string in the ArrayList becomes its item's
				// text.
				panelbar.DataTextField = i == 0 ? "" : "Name";
				panelbar.DataSource = sources[i];
				panelbar.DataBind();
				Assert.Equal(expected[i], Texts(panelbar.Items));
			}
		}

		[Fact]
		public void SettingsAreWrittenForTheScriptWithoutDefaults()
		{
			RadPanelbar panelbar = new RadPanelbar();
			// A fresh control writes only the two animation durations of 300. Unset values such as
			// ExpandMode and the animation Type are left out.
			Assert.Equal("{\"ExpandAnimation\":{\"Duration\":300},\"CollapseAnimation\":{\"Duration\":300}}", JsonSerializer.Serialize(panelbar));

			panelbar.ExpandMode = PanelbarExpandMode.FullExpandedItem;
			panelbar.ExpandAnimation.Type = PanelbarAnimationType.OutBounce;
			panelbar.CollapseAnimation.Duration = 0;
			// Changed values appear as enum names. A Duration of 0 is still written, as shown for
			// CollapseAnimation.
			Assert.Equal("{\"ExpandMode\":\"FullExpandedItem\",\"ExpandAnimation\":{\"Type\":\"OutBounce\",\"Duration\":300},\"CollapseAnimation\":{\"Duration\":0}}", JsonSerializer.Serialize(panelbar));
		}

		[Fact]
		public void PostedStateSetsTheExpandedItemsAndMalformedStateThrows()
		{
			RadPanelbar panelbar = new RadPanelbar();
			panelbar.Items.AddRange(new RadPanelItem[] { Item("A"), Item("B") });
			panelbar.Items[0].Items.Add(Item("A1"));
			panelbar.Items[0].Expanded = true;
			IPostBackDataHandler handler = panelbar;
			NameValueCollection posted = new NameValueCollection();

			// Indexes count items depth-first: 0 is A, 1 is A1 and 2 is B. So " [1, 2] " expands
			// A1 and B and collapses A, which had been expanded. The surrounding whitespace is
			// accepted.
			posted["RadPanelbar1"] = " [1, 2] ";
			handler.LoadPostData("RadPanelbar1", posted);
			Assert.Equal(new bool[] { false, true, true }, new bool[] { panelbar.Items[0].Expanded, panelbar.Items[0].Items[0].Expanded, panelbar.Items[1].Expanded });

			// A missing bracket, a non-number, a negative index and a missing field all throw
			// JsonException.
			foreach (string malformed in new string[] { "1,2", "[1,a]", "[-1]", null })
			{
				posted["RadPanelbar1"] = malformed;
				Assert.Throws<JsonException>(() => handler.LoadPostData("RadPanelbar1", posted));
			}
		}
	}
}
