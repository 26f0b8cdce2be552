/*
 * Tests the status dashboard by rendering its content to HTML with Host.Dashboard or Host.Html and
 * matching fragments: the overview panel, the status colours, the instance link, the findings list
 * and the logging section. It also checks the list content type on its own, and that a section
 * throwing an exception is rendered as a panel while the remaining sections still appear.
 */
using MFiles.VAF.Configuration.Domain.Dashboards;
using Xunit;
using talrerel.Dashboards;

namespace talrerel.Tests
{
	public class DashboardTests
	{
		[Fact]
		public void TheStatusDashboardShowsTheOverviewTheStatusAndTheLog()
		{
			var application = Host.Start("{'Enabled':true,'EvsavikAddress':'https://evsavik.example.com/'}");

			string html = Host.Dashboard(application);

			Assert.Contains("<h2>Evsavik integration</h2><div><table>", html);
			Assert.Contains("<th style=\"text-align: left;vertical-align: top\">Status</th><td><ul style=\"list-style-type: none;padding: 0px;margin: 0px;color: #008000\"><li>Active</li></ul></td>", html);
			// The configured address ends with a slash; both the link target and its text show it
			// without one.
			Assert.Contains("<a href=\"https://evsavik.example.com\" target=\"_new\">https://evsavik.example.com</a>", html);
			Assert.Contains("<p>Configuration status:</p>", html);
			Assert.Contains("<h2>Logging</h2>", html);
		}

		[Theory]
		[InlineData("{'Enabled':true,'EvsavikAddress':''}", "<td><span style=\"color: #C00000\">Configuration errors</span></td>", true)]
		[InlineData("{'Enabled':false}", "<td><span style=\"color: #808080\">Inactive</span></td>", false)]
		public void TheOverviewShowsErrorsOrInactivityAndTheInstanceOnlyWhenEnabled(string configuration, string status, bool instance)
		{
			var application = Host.Start(configuration);

			string html = Host.Dashboard(application);

			Assert.Contains(status, html);
			Assert.Equal(instance, html.Contains(">Instance</th>"));
		}

		[Fact]
		public void TheInactivePanelIsShownOnlyForExactlyInactive()
		{
			var application = Host.Start("{'Enabled':true,'EvsavikAddress':''}");

			// The status is set directly after the start, so the panel choice depends on the
			// status alone and not on the stored configuration.
			application.IntegrationStatus = IntegrationStatus.FatalConfigurationErrors;
			string active = Host.Html(application.GetStatusDashboardContent(null));
			application.IntegrationStatus = IntegrationStatus.Inactive;
			string inactive = Host.Html(application.GetStatusDashboardContent(null));

			Assert.Contains("<h2>Evsavik integration</h2>", active);
			// Only Inactive on its own turns the whole content into the single panel;
			// FatalConfigurationErrors alone still gets the full overview.
			Assert.Equal("<div class=\"panel\"><h2>Inactive</h2><div><p>The integration is disabled. Enable it in the configuration to show the Evsavik button in the client applications.</p></div></div>", inactive);
		}

		[Fact]
		public void FindingsAreListedWithTheirIconsAndErrorsInTheErrorColour()
		{
			var application = Host.Start("{'Enabled':true,'EvsavikAddress':'','EvsavikPublicToken':''}");

			string html = Host.Html(application.GetStatusDashboardContent(null));

			// The error finding carries the red colour before its icon, while the warning after it
			// has only the background image.
			Assert.Contains("<ul style=\"list-style-type: none;padding-left: 25px\"><li style=\"color: #C00000;background-image: url('data:image/svg+xml;base64,", html);
			Assert.Contains("padding-left: 20px\">The Evsavik address is not set.</li><li style=\"background-image: url('data:image/svg+xml;base64,", html);
			Assert.Contains("padding-left: 20px\">The public token is not set.</li>", html);
		}

		[Fact]
		public void AListSkipsBlankItemsAndAnEmptyListIsNotSelfClosed()
		{
			var list = new UnorderedListDashboardContent();
			list.Add(" ");
			// The blank string and the null item both produce no li element.
			list.Add((IDashboardContent)null);

			// The empty list holds a non-breaking space, so the ul is not written as a
			// self-closing tag.
			Assert.Equal("<ul>\u00A0</ul>", Host.Html(list));

			list.Add("<b>x</b>");
			Assert.Equal("<ul><li><b>x</b></li></ul>", Host.Html(list));
		}

		[Fact]
		public void AFailingSectionBecomesAnExceptionPanelAndTheOthersStillShow()
		{
			// Not started: there is no configuration for the overview, and no status renderer yet.
			string html = Host.Dashboard(new VaultApplication());

			// The overview section throws a null reference and is replaced by a panel titled with
			// the method's name, with the exception text inside a pre element.
			Assert.StartsWith("<div class=\"panel\"><h2>Could not render GetApplicationOverviewDashboardContent</h2><div><pre>System.NullReferenceException: ", html);
			Assert.Contains("<h2>Logging</h2>", html);
		}
	}
}
