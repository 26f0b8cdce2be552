// Stand-in for the dashboard part of the vault application framework: content that renders itself
// to HTML (as XML), tables, panels, the application overview and the extension methods the content uses.
using MFiles.VAF.Configuration.Domain.Dashboards;
using MFiles.VAF.Extensions;
using MFiles.VAF.Extensions.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace MFiles.VAF.Configuration.Domain.Dashboards
{
	/// <summary>
	/// A piece of a dashboard.
	/// </summary>
	public interface IDashboardContent
	{
		/// <summary>
		/// Renders the content as nodes of <paramref name="xml"/>.
		/// </summary>
		XmlDocumentFragment GetXmlFragment(XmlDocument xml);
	}

	public static class DashboardHelper
	{
		/// <summary>
		/// Renders <paramref name="content"/> to HTML; indented when <paramref name="indent"/> is set.
		/// </summary>
		public static string ToXmlString(IDashboardContent content, bool indent)
		{
			if (content == null)
				return "";

			var xml = new XmlDocument();
			var fragment = content.GetXmlFragment(xml);
			var output = new StringBuilder();
			var settings = new XmlWriterSettings { Indent = indent, OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
			using (var writer = XmlWriter.Create(output, settings))
				fragment.WriteTo(writer);
			return output.ToString();
		}

		internal static string ToCss(Dictionary<string, string> styles)
			=> string.Join(";", styles.Select(kvp => kvp.Key + ": " + kvp.Value));
	}

	/// <summary>
	/// Content with styles and an optional icon, rendered by <see cref="GenerateXmlDocumentFragment"/>.
	/// </summary>
	public abstract class DashboardContentBase : IDashboardContent
	{
		public Dictionary<string, string> Styles { get; } = new Dictionary<string, string>();

		/// <summary>
		/// The address of an image shown at the left of the content.
		/// </summary>
		public string Icon { get; set; }

		/// <summary>
		/// The CSS of the content's outer elements: its styles and its icon.
		/// </summary>
		protected virtual string GetCssStyles()
		{
			var styles = new Dictionary<string, string>(this.Styles);
			if (this.Icon != null)
			{
				styles["background-image"] = $"url('{this.Icon}')";
				styles["background-repeat"] = "no-repeat";
				styles["background-position"] = "left center";
				styles["padding-left"] = "20px";
			}
			return DashboardHelper.ToCss(styles);
		}

		protected abstract XmlDocumentFragment GenerateXmlDocumentFragment(XmlDocument xml);

		public XmlDocumentFragment GetXmlFragment(XmlDocument xml)
		{
			var fragment = this.GenerateXmlDocumentFragment(xml);
			string css = this.GetCssStyles();
			if (!string.IsNullOrEmpty(css))
				foreach (var element in fragment.ChildNodes.OfType<XmlElement>())
					element.SetAttribute("style", css);
			return fragment;
		}
	}

	/// <summary>
	/// Pieces of content rendered one after the other; null pieces are left out.
	/// </summary>
	public class DashboardContentCollection : List<IDashboardContent>, IDashboardContent
	{
		public XmlDocumentFragment GetXmlFragment(XmlDocument xml)
		{
			var fragment = xml.CreateDocumentFragment();
			foreach (var content in this.Where(c => c != null))
				fragment.AppendChild(content.GetXmlFragment(xml));
			return fragment;
		}
	}

	public enum DashboardTableCellType
	{
		Standard,
		Header
	}

	public class DashboardTableCell
	{
		public DashboardTableCellType CellType { get; set; }

		public IDashboardContent Content { get; set; }

		/// <summary>
		/// The CSS of a header cell.
		/// </summary>
		public Dictionary<string, string> HeaderStyles { get; } = new Dictionary<string, string>
		{
			{ "text-align", "left" },
			{ "border-bottom", "1px solid #CCC" }
		};
	}

	public class DashboardTableRow
	{
		public List<DashboardTableCell> Cells { get; } = new List<DashboardTableCell>();

		public DashboardTableCell AddCell(IDashboardContent content, DashboardTableCellType cellType = DashboardTableCellType.Standard)
		{
			var cell = new DashboardTableCell { Content = content, CellType = cellType };
			this.Cells.Add(cell);
			return cell;
		}

		/// <summary>
		/// Adds a cell showing <paramref name="text"/>.
		/// </summary>
		public DashboardTableCell AddCell(string text, DashboardTableCellType cellType)
			=> this.AddCell(new Extensions.Dashboards.DashboardCustomContentEx(text.EscapeXmlForDashboard()), cellType);
	}

	public class DashboardTable : DashboardContentBase
	{
		public List<DashboardTableRow> Rows { get; } = new List<DashboardTableRow>();

		public DashboardTableRow AddRow()
		{
			var row = new DashboardTableRow();
			this.Rows.Add(row);
			return row;
		}

		protected override XmlDocumentFragment GenerateXmlDocumentFragment(XmlDocument xml)
		{
			var table = xml.CreateElement("table");
			foreach (var row in this.Rows)
			{
				var tr = table.AppendChild(xml.CreateElement("tr"));
				foreach (var cell in row.Cells)
				{
					bool header = cell.CellType == DashboardTableCellType.Header;
					var element = (XmlElement)tr.AppendChild(xml.CreateElement(header ? "th" : "td"));
					if (header && cell.HeaderStyles.Any())
						element.SetAttribute("style", DashboardHelper.ToCss(cell.HeaderStyles));
					if (cell.Content != null)
						element.AppendChild(cell.Content.GetXmlFragment(xml));
					element.IsEmpty = false;
				}
			}
			var fragment = xml.CreateDocumentFragment();
			fragment.AppendChild(table);
			return fragment;
		}
	}
}

namespace MFiles.VAF.Extensions.Dashboards
{
	/// <summary>
	/// Content given as HTML.
	/// </summary>
	public class DashboardCustomContentEx : DashboardContentBase
	{
		public DashboardCustomContentEx(string html) => this.Html = html;

		public string Html { get; }

		protected override XmlDocumentFragment GenerateXmlDocumentFragment(XmlDocument xml)
		{
			var fragment = xml.CreateDocumentFragment();
			fragment.InnerXml = this.Html ?? "";
			return fragment;
		}
	}

	/// <summary>
	/// A titled panel around its inner content.
	/// </summary>
	public class DashboardPanelEx : DashboardContentBase
	{
		public string Title { get; set; }

		public IDashboardContent InnerContent { get; set; }

		public Dictionary<string, string> InnerContentStyles { get; } = new Dictionary<string, string>();

		protected override XmlDocumentFragment GenerateXmlDocumentFragment(XmlDocument xml)
		{
			var panel = xml.CreateElement("div");
			panel.SetAttribute("class", "panel");
			if (!string.IsNullOrEmpty(this.Title))
				panel.AppendChild(xml.CreateElement("h2")).InnerText = this.Title;
			if (this.InnerContent != null)
			{
				var inner = (XmlElement)panel.AppendChild(xml.CreateElement("div"));
				if (this.InnerContentStyles.Any())
					inner.SetAttribute("style", DashboardHelper.ToCss(this.InnerContentStyles));
				inner.AppendChild(this.InnerContent.GetXmlFragment(xml));
				inner.IsEmpty = false;
			}
			var fragment = xml.CreateDocumentFragment();
			fragment.AppendChild(panel);
			return fragment;
		}
	}

	/// <summary>
	/// A panel that tells of an exception.
	/// </summary>
	public class ExceptionDashboardPanel : DashboardPanelEx
	{
		public ExceptionDashboardPanel(Exception exception, string title)
		{
			this.Title = title;
			this.InnerContent = new DashboardCustomContentEx(
				$"<pre>{$"{exception.GetType().FullName}: {exception.Message}".EscapeXmlForDashboard()}</pre>");
		}
	}

	/// <summary>
	/// A logo given as SVG.
	/// </summary>
	public class SvgLogoSource
	{
		private SvgLogoSource(string svg) => this.DataUri = $"data:image/svg+xml;base64,{Convert.ToBase64String(Encoding.UTF8.GetBytes(svg))}";

		internal string DataUri { get; }

		public static SvgLogoSource FromXmlString(string svg)
		{
			// Refuses text that is not XML.
			new XmlDocument().LoadXml(svg);
			return new SvgLogoSource(svg);
		}
	}
}

namespace MFiles.VAF.Extensions.Dashboards.ApplicationOverviewDashboardContent
{
	public interface IApplicationOverviewDashboardContentRenderer
	{
		IDashboardContent GetDashboardContent();
	}

	/// <summary>
	/// Renders the application overview: a panel with a table of the application's name and version.
	/// </summary>
	public class DefaultApplicationOverviewDashboardContentRenderer<TSecureConfiguration>
		: IApplicationOverviewDashboardContentRenderer
		where TSecureConfiguration : class, new()
	{
		public DefaultApplicationOverviewDashboardContentRenderer(ConfigurableVaultApplicationBase<TSecureConfiguration> vaultApplication)
			=> this.VaultApplication = vaultApplication ?? throw new ArgumentNullException(nameof(vaultApplication));

		public ConfigurableVaultApplicationBase<TSecureConfiguration> VaultApplication { get; }

		/// <summary>
		/// The server stand-in has no multi-server mode, so no row shows it.
		/// </summary>
		public bool ShowMultiServerModeStatus { get; set; }

		/// <summary>
		/// The server stand-in has no licensing, so no row shows it.
		/// </summary>
		public bool ShowLicenseStatus { get; set; }

		public string ApplicationDetailsTitle { get; set; } = "Application details";

		public IDashboardContent GetDashboardContent() => this.GetApplicationDetailsDashboardContent();

		public virtual DashboardPanelEx GetApplicationDetailsDashboardContent()
		{
			var name = this.VaultApplication.GetType().Assembly.GetName();
			var table = new DashboardTable();
			var row = table.AddRow();
			row.AddCell("Name", DashboardTableCellType.Header);
			row.AddCell(new DashboardCustomContentEx(name.Name.EscapeXmlForDashboard()));
			row = table.AddRow();
			row.AddCell("Version", DashboardTableCellType.Header);
			row.AddCell(new DashboardCustomContentEx(name.Version.ToString()));
			return new DashboardPanelEx
			{
				Title = this.ApplicationDetailsTitle,
				InnerContent = new DashboardContentCollection { table },
				Icon = this.VaultApplication.DashboardLogo?.DataUri
			};
		}
	}
}

namespace MFiles.VAF.Extensions.ExtensionMethods
{
	public static class StringExtensionMethods
	{
		/// <summary>
		/// Escapes the characters that XML gives a meaning.
		/// </summary>
		public static string EscapeXmlForDashboard(this string input) => SecurityElement.Escape(input);

		public static byte[] ToBytes(this string input, Encoding encoding) => encoding.GetBytes(input);
	}

	public static class DictionaryExtensionMethods
	{
		/// <summary>
		/// Sets the value of <paramref name="key"/>, whether it is there or not.
		/// </summary>
		public static void AddOrUpdate<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
			=> dictionary[key] = value;
	}
}
