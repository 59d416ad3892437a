using System;

namespace Telerik.QuickStart
{
	/// <summary>
	/// The base page of the examples.
	/// </summary>
	public class XhtmlPage : System.Web.UI.Page
	{
	}
}
