/*
 * Runs end-to-end tests against the example web site. Site starts the site with the start script,
 * waits until a page answers, and stops it afterwards. xUnit shares one Site among all SiteTests
 * through IClassFixture. Get downloads a page. Post rebuilds the page's form from the returned
 * HTML, so chaining a Get into a Post carries the page's hidden state forward as a browser would.
 * The assertions match rendered markup and the script settings embedded in the page.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace PanelbarTests
{
	/// <summary>
	/// Serves the example site with the start script for the tests that use it.
	/// </summary>
	public class Site : IDisposable
	{
		public const string Address = "http://127.0.0.1:18080/";
		/// <summary>
		/// This is the bash process running the start script; Dispose stops it by its ID.
		/// </summary>
		private Process _server;

		public Site()
		{
			// The script is found four directories above the test output directory. The port
			// passed to it must match the one in Address.
			_server = Process.Start(new ProcessStartInfo("bash", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../start.sh") + " 18080") { UseShellExecute = false });
			// Polls once a second for up to three minutes. A WebException means the site is not
			// answering yet. It is rethrown once time runs out or the script has exited.
			for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(1000))
			{
				try
				{
					this.Get("Functionality/PersistingState/Default.aspx");
					return;
				}
				catch (WebException)
				{
					if (DateTime.Now > end || _server.HasExited)
					{
						throw;
					}
				}
			}
		}

		public void Dispose()
		{
			// kill with no signal sends SIGTERM. The second wait makes sure the process has
			// finished before the fixture is gone.
			Process.Start("kill", _server.Id.ToString()).WaitForExit();
			_server.WaitForExit();
		}

		public string Get(string page)
		{
			using (WebClient client = new WebClient())
			{
				// DownloadString throws WebException on a refused connection or an error status,
				// which the constructor's polling relies on.
				return client.DownloadString(Address + page);
			}
		}

		/// <summary>
		/// Posts the form of a page as the browser sends it: its hidden and text fields, the
		/// checked radio buttons and the selected options, with the given fields changed.
		/// </summary>
		public string Post(string page, string html, params string[] fields)
		{
			NameValueCollection form = new NameValueCollection();
			foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
			{
				// Only hidden and text inputs and checked inputs are sent. The attributes must be
				// double-quoted, as these patterns require.
				if (Regex.IsMatch(input.Value, "type=\"(hidden|text)\"|checked=\"checked\""))
				{
					string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
					string value = Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value;
					// An input with no value attribute sends an empty string, because the failed
					// group's Value is "".
					form[HttpUtility.HtmlDecode(name)] = HttpUtility.HtmlDecode(value);
				}
			}
			// Each select name is paired with the next option whose selected attribute comes right
			// before its value.
			foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]*)\".*?selected=\"selected\" value=\"([^\"]*)\"", RegexOptions.Singleline))
			{
				form[select.Groups[1].Value] = select.Groups[2].Value;
			}
			// The fields are name/value pairs that override what the page held. An odd count
			// throws on the missing value.
			for (int i = 0; i < fields.Length; i += 2)
			{
				form[fields[i]] = fields[i + 1];
			}
			using (WebClient client = new WebClient())
			{
				// UploadValues posts the form URL-encoded, and the reply is decoded as UTF-8.
				return Encoding.UTF8.GetString(client.UploadValues(Address + page, form));
			}
		}
	}

	/// <summary>
	/// Each example page as a visitor uses it: the first request, then the postback it shows.
	/// </summary>
	public class SiteTests : IClassFixture<Site>
	{
		private Site _site;

		public SiteTests(Site site)
		{
			_site = site;
		}

		private static string Find(string html, string pattern)
		{
			// Returns an empty string when nothing matches.
			return Regex.Match(html, pattern, RegexOptions.Singleline).Value;
		}

		[Fact]
		public void SkinsListsTheSkinFoldersAndReskinsThePanelbar()
		{
			string page = "Appearance/Skins/Default.aspx";
			string html = _site.Get(page);
			Assert.Contains("value=\"Default\" checked=\"checked\"", html);
			Assert.Contains("<img src='thumbnails/Dark.gif'", html);
			Assert.Contains("href=\"/Skins/Default/styles.css\"", html);
			Assert.Contains("background", _site.Get("Skins/Dark/styles.css"));
			Assert.StartsWith("GIF", _site.Get("Appearance/Skins/thumbnails/Dark.gif"));

			// Setting __EVENTTARGET to the radio list makes this post the list's automatic
			// postback.
			html = _site.Post(page, html, "RadioButtonList1", "Dark", "__EVENTTARGET", "RadioButtonList1");
			// A second plain post shows the new skin persists beyond the postback that chose it.
			html = _site.Post(page, html);
			Assert.Contains("href=\"/Skins/Dark/styles.css\"", html);
			Assert.Contains("value=\"Dark\" checked=\"checked\"", html);
		}

		[Fact]
		public void UniqueItemAppearanceGivesEachItemItsOwnLook()
		{
			string html = _site.Get("Appearance/UniqueItemAppearance/default.aspx");
			Assert.Contains("<a class=\"rpLink mail\" href=\"#\"><img class=\"rpImage rpLeft\" src=\"/Appearance/UniqueItemAppearance/Images/Mail.gif\" alt=\"\" /><span>Mail</span>", html);
			Assert.Contains("<span>Calendar</span><img class=\"rpImage rpRight\"", html);
		}

		[Fact]
		public void AdvancedTemplatesShowsBothUserControlsInTheFirstItem()
		{
			string page = "ApplicationScenarios/AdvancedTemplates/Default.aspx";
			// The field name follows the naming path of the first item's templated control, so the
			// posted value must come back inside that item, between the two templates.
			string html = _site.Post(page, _site.Get(page), "RadPanelbar1$p0$ctl00$Query", "kept");
			string firstItem = Find(html, "<span>Search and news</span>.*?<span>Contacts</span>");
			Assert.Matches("(?s)template1.*value=\"kept\".*template2", firstItem);
		}

		[Fact]
		public void DynamicControlsExportsTheEncodedTextAndRefusesAnEmptyOne()
		{
			string page = "ApplicationScenarios/DynamicControls/Default.aspx";
			string html = _site.Get(page);
			Assert.Matches("<span>Export</span></a><div class=\"rpSlide\">\\s*<textarea", html);

			string exported = _site.Post(page, html, "RadPanelbar1$p0$p0$tb1", "a & b", "RadPanelbar1$p0$p0$ctl01", "Export");
			// "a & b" must come back HTML-encoded in the label.
			Assert.Contains("<span id=\"Label1\">a &amp; b</span>", exported);
			string refused = _site.Post(page, html, "RadPanelbar1$p0$p0$tb1", "", "RadPanelbar1$p0$p0$ctl01", "Export");
			Assert.Contains(">The text box cannot be empty</span>", refused);
		}

		[Fact]
		public void AccessingNestedControlsRendersTheTemplateAndAnswersSend()
		{
			string page = "Functionality/AccessingNestedControls/Default.aspx";
			string html = _site.Get(page);
			Assert.Matches("<ul class=\"rpRoot\">\\s*<li class=\"rpItem rpExpanded\"><a class=\"rpLink\" href=\"#\"><span>Support</span></a><div class=\"rpSlide\">\\s*<ul class=\"rpGroup\">", html);
			Assert.Contains("value=\"John\" name=\"RadPanelbar1$p0$p0$FirstName\"", html);
			Assert.Contains("value=\"Smith\"", html);
			Assert.Contains("Hello ...</textarea>", html);
			string script = Find(html, "/WebResource.axd[^\"]*");
			// The script URL in the markup is HTML-encoded, so it is decoded first. Its leading
			// slash is dropped because Address already ends with one.
			Assert.Contains("RadPanelbar.EaseIn", _site.Get(HttpUtility.HtmlDecode(script).Substring(1)));

			html = _site.Post(page, html, "RadPanelbar1$p0$p0$FirstName", "Ann & Bo", "RadPanelbar1$p0$p0$Send", "Send");
			Assert.Contains("<span id=\"Info\">Dear Ann &amp; Bo Smith, your ticket has been send.</span>", html);
		}

		[Fact]
		public void DynamicallyAddedControlsAddsTheChosenControlToTheClickedItem()
		{
			string page = "Functionality/DynamicallyAddedControls/Default.aspx";
			string html = _site.Get(page);
			string none = _site.Post(page, html, "RadioButtonList1", "Label", "Apply", "Apply");
			// Applying before any item is clicked adds nothing, so no item gets a slide.
			Assert.DoesNotContain("rpSlide", none);

			// A click on item 1 is posted as a browser sends it: the event argument "1" plus the
			// posted expand state "[1]".
			html = _site.Post(page, html, "__EVENTTARGET", "RadPanelbar1", "__EVENTARGUMENT", "1", "RadPanelbar1", "[1]");
			Assert.Contains("<li class=\"rpItem rpExpanded rpSelected\"><a class=\"rpLink\" href=\"#\"><span>Second item</span></a></li>", html);
			html = _site.Post(page, html, "RadioButtonList1", "TextBox", "Apply", "Apply");
			Assert.Matches("<span>Second item</span></a><div class=\"rpSlide\">\\s*<input type=\"text\" value=\"TextBox\"", html);
		}

		[Fact]
		public void ExpandAnimationAppliesValidSettingsOnly()
		{
			string page = "Functionality/ExpandAnimation/Default.aspx";
			string html = _site.Get(page);
			// The page's dropdowns are expected to hold 58 options together.
			Assert.Equal(29 * 2, Regex.Matches(html, "<option ").Count);
			Assert.Contains("\"ExpandAnimation\":{\"Type\":\"OutElastic\",\"Duration\":1600},\"CollapseAnimation\":{\"Type\":\"InElastic\",\"Duration\":900}", html);

			html = _site.Post(page, html, "ddlExpandType", "InBounce", "editExpandDuration", "500", "btnApplyChanges", "Apply");
			Assert.Contains("\"ExpandAnimation\":{\"Type\":\"InBounce\",\"Duration\":500}", html);
			foreach (string duration in new string[] { "", "10001" })
			{
				// The post starts from the page after the successful apply, so an empty duration
				// or 10001 must leave InBounce with 500 in place.
				string refused = _site.Post(page, html, "ddlExpandType", "Linear", "editExpandDuration", duration, "btnApplyChanges", "Apply");
				Assert.Contains("\"ExpandAnimation\":{\"Type\":\"InBounce\",\"Duration\":500}", refused);
			}
		}

		[Fact]
		public void PersistingStateMarksTheItemOfTheCurrentPage()
		{
			string page = "Functionality/PersistingState/Default.aspx";
			// With ?page=menu, the Products group renders expanded and the link to that URL is
			// marked selected.
			string html = _site.Get(page + "?page=menu");
			Assert.Matches("<li class=\"rpItem rpExpanded\"><a class=\"rpLink\" href=\"#\"><span>Products</span></a><div class=\"rpSlide\">", html);
			Assert.Contains("<a class=\"rpLink selected\" href=\"/Functionality/PersistingState/Default.aspx?page=menu\">", html);
			Assert.Contains("This is the menu page", html);

			// Without the query string, the Home link is marked instead.
			html = _site.Get(page);
			Assert.Contains("<a class=\"rpLink selected\" href=\"/Functionality/PersistingState/Default.aspx\"><span>Home</span>", html);
			Assert.Contains("This is the home page", html);
		}
	}
}
