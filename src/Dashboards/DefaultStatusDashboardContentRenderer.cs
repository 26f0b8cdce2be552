/*
 * Builds the vault application's status dashboard as nested dashboard content that renders to
 * HTML. GetDashboardContent picks a panel from the application's IntegrationStatus. The inactive
 * panel holds only text. The status panel combines a description with configuration validation
 * results, which an iterator produces and which are enumerated when the panel is assembled. Each
 * finding becomes a list item with an inline SVG icon and, for errors, a colour. The helper
 * classes model a named element holding child content: SimpleDashboardContent serialises the
 * element and its children into an XML fragment, and the list classes wrap each added child in an
 * li element.
 */
using MFiles.VAF.Common;
using MFiles.VAF.Configuration;
using MFiles.VAF.Configuration.Domain.Dashboards;
using MFiles.VAF.Configuration.Logging;
using MFiles.VAF.Extensions;
using MFiles.VAF.Extensions.Dashboards;
using MFiles.VAF.Extensions.ExtensionMethods;
using talrerel.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace talrerel.Dashboards
{
    /// <summary>
    /// A default dashboard content render that builds a dashboard showing the current integration status and
    /// the configuration validation findings. Derive and override/hide methods to simplify and change the content.
    /// </summary>
    public class DefaultStatusDashboardContentRenderer
        : ContentRendererBase, IStatusDashboardContentRenderer
    {
        /// <summary>
        /// Used only to warn when no configuration validator is available; the null-conditional
        /// call tolerates the logger being null.
        /// </summary>
        private ILogger Logger { get; } = LogManager.GetLogger(typeof(DefaultStatusDashboardContentRenderer));
        protected VaultApplication VaultApplication { get; }

        public DefaultStatusDashboardContentRenderer(VaultApplication vaultApplication)
        {
            // Rejected at construction so later members can dereference VaultApplication without
            // further checks.
            this.VaultApplication = vaultApplication ?? throw new ArgumentNullException(nameof(vaultApplication));
        }

        /// <summary>
        /// Builds the main content panel to show to the user.
        /// </summary>
        /// <returns>The main content.</returns>
        public virtual IDashboardContent GetDashboardContent()
        {
            // Pending has the same value 0 as Inactive, so a pending status also gets the inactive
            // panel. Any other value, including FatalConfigurationErrors (2) on its own, gets the
            // status panel with validation findings.
            if (this.VaultApplication.IntegrationStatus == IntegrationStatus.Inactive)
                return GetInactiveStatusDashboardContent();
            else
                return GetBasicStatusDashboardContent();
        }

        /// <summary>
        /// Builds the content to show when the vault application is wholly inactive.
        /// </summary>
        /// <returns></returns>
        protected virtual IDashboardContent GetInactiveStatusDashboardContent()
        {
            // No validation runs here; the panel holds only the inactive title and the description
            // converted to custom content.
            return new DashboardPanelEx()
            {
                Title = Resources.Dashboard.Inactive_Title,
                InnerContent = ResourceStringToDashboardCustomContentEx(Resources.Dashboard.Inactive_Description)
            };
        }

        /// <summary>
        /// Builds the content to show in "Active" or "Active with warnings" mode.
        /// </summary>
        /// <returns></returns>
        protected virtual IDashboardContent GetBasicStatusDashboardContent()
        {
            var dashboardContent = new DashboardContentCollection();

            dashboardContent.Add(ResourceStringToDashboardCustomContentEx(Resources.Dashboard.Active_Description));

            // Enumerating the iterator here runs the validator immediately, while the panel is
            // built, and appends its items after the description in the order they are yielded.
            foreach (var c in GetValidationDashboardContent() ?? Array.Empty<IDashboardContent>())
                dashboardContent.Add(c);

            var dashboardPanel = new DashboardPanelEx()
            {
                Title = Resources.Dashboard.Active_Title,
                InnerContent = dashboardContent
            };

            // These styles indent the panel body and draw a light grey rule along its left edge;
            // the advanced panel repeats the same three settings.
            dashboardPanel.InnerContentStyles.AddOrUpdate("padding-left", "10px");
            dashboardPanel.InnerContentStyles.AddOrUpdate("margin-left", "10px");
            dashboardPanel.InnerContentStyles.AddOrUpdate("border-left", "1px solid #EEE");
            return dashboardPanel;
        }

        /// <summary>
        /// Because this is an iterator, no validation happens until a caller enumerates it. With no
        /// validator it yields one error-coloured message and stops. Otherwise it yields a heading,
        /// then a single list with one item per finding.
        /// </summary>
        protected virtual IEnumerable<IDashboardContent> GetValidationDashboardContent()
        {
            var validator = this.VaultApplication.GetConfigurationValidator();
            if (validator == null)
            {
                Logger?.Warn($"Could not validate configuration as validator is null.");
                var messageItem = ResourceStringToDashboardCustomContentEx(Resources.Dashboard.Common_ValidatorNull);
                messageItem.Styles.AddOrUpdate("color", Resources.Colours.Error);
                yield return messageItem;
                yield break;
            }

            yield return ResourceStringToDashboardCustomContentEx(Resources.Dashboard.Common_ConfigurationStatus);

            var findingList = new UnorderedListDashboardContent();

            foreach (var f in validator.ValidateConfiguration(null, null))
            {
                // The description is escaped before it is placed in markup, so characters such as
                // < or & cannot break the XML. The item is added straight to InnerContent below
                // rather than through Add, which would wrap it in a second li.
                var findingEntry =
                    new DashboardCustomContentEx($"<li>{f.Description.EscapeXmlForDashboard()}</li>");

                switch (f.Type)
                {
                    // Error and Exception share the error icon and are the only finding types
                    // given a colour.
                    case ValidationFindingType.Error:
                    case ValidationFindingType.Exception:
                        // The SVG resource text is encoded as UTF-8 bytes and then as Base64 to
                        // form an inline data URI.
                        findingEntry.Icon =
                            $"data:image/svg+xml;base64,{Convert.ToBase64String(Resources.Icons.Error.ToBytes(Encoding.UTF8))}";
                        findingEntry.Styles.AddOrUpdate("color", Resources.Colours.Error);
                        break;
                    case ValidationFindingType.Warning:
                        findingEntry.Icon =
                            $"data:image/svg+xml;base64,{Convert.ToBase64String(Resources.Icons.Warning.ToBytes(Encoding.UTF8))}";
                        // NB: No colour, "it's a warning not enough" to escalate to orange and get everyone touchy.
                        break;
                    case ValidationFindingType.Hint:
                    case ValidationFindingType.Success:
                        findingEntry.Icon =
                            $"data:image/svg+xml;base64,{Convert.ToBase64String(Resources.Icons.OK.ToBytes(Encoding.UTF8))}";
                        // NB: No colour, do we really need to make this green.
                        break;
                    // Any other finding type gets the unknown icon and no colour.
                    default:
                        findingEntry.Icon =
                            $"data:image/svg+xml;base64,{Convert.ToBase64String(Resources.Icons.Unknown.ToBytes(Encoding.UTF8))}";
                        break;
                }

                findingList.InnerContent.Add(findingEntry);

            }

            // Dictionary.Add throws on a key that is already present, so these keys are set once
            // on the newly created list. If an icon is set, GetCssStyles later replaces the 25px
            // padding with 20px.
            findingList.Styles.Add("list-style-type", "none");
            findingList.Styles.Add("padding-left", "25px");

            // The list is yielded even when there are no findings; it then renders with a no-break
            // space as its only content.
            yield return findingList;
        }

        /// <summary>
        /// Builds the content to show in "Advanced" mode.
        /// </summary>
        /// <returns></returns>
        protected virtual IDashboardContent GetAdvancedStatusDashboardContent()
        {
            // This has the same structure and styling as the basic panel, with the advanced title
            // and description.
            var dashboardContent = new DashboardContentCollection();

            dashboardContent.Add(ResourceStringToDashboardCustomContentEx(Resources.Dashboard.Advanced_Description));

            foreach (var c in GetValidationDashboardContent() ?? Array.Empty<IDashboardContent>())
                dashboardContent.Add(c);

            var dashboardPanel = new DashboardPanelEx()
            {
                Title = Resources.Dashboard.Advanced_Title,
                InnerContent = dashboardContent
            };

            dashboardPanel.InnerContentStyles.AddOrUpdate("padding-left", "10px");
            dashboardPanel.InnerContentStyles.AddOrUpdate("margin-left", "10px");
            dashboardPanel.InnerContentStyles.AddOrUpdate("border-left", "1px solid #EEE");
            return dashboardPanel;
        }
    }

    /// <summary>
    /// Renders a ul element; each child passed to Add gets its own li wrapper.
    /// </summary>
    public class UnorderedListDashboardContent : SimpleDashboardContentWithInnerContent
    {
        public UnorderedListDashboardContent() : base("ul")
        {
        }

        protected override string GetCssStyles()
        {
            // styles refers to the stored Styles dictionary, not a copy, so the icon padding stays
            // on the instance. Example: list-style-type none and padding-left 25px, with an icon
            // set, join to "list-style-type: none;padding-left: 20px".
            Dictionary<string, string> styles = base.Styles;

            if (this.Icon != null)
                styles.AddOrUpdate("padding-left", "20px");

            return string.Join(";", styles.Select(kvp => kvp.Key + ": " + kvp.Value));
        }

        public override void Add(IDashboardContent content)
        {
            // Don't add blank content.
            if (content == null)
                return;

            var li = new SimpleDashboardContentWithInnerContent("li");
            li.InnerContent.Add(content);
            this.InnerContent.Add(li);
        }

        public override void Add(string htmlContent)
        {
            // Don't add blank content.
            if (string.IsNullOrWhiteSpace(htmlContent))
                return;

            // This routes through the Add overload above, so plain HTML also ends up inside an li.
            Add(new DashboardCustomContentEx(htmlContent));
        }
    }

    /// <summary>
    /// Behaves like the unordered list but renders an ol element.
    /// </summary>
    public class OrderedListDashboardContent : SimpleDashboardContentWithInnerContent
    {
        public OrderedListDashboardContent() : base("ol")
        {
        }

        protected override string GetCssStyles()
        {
            // As in the unordered list, this writes into the stored dictionary, so an icon's 20px
            // padding persists.
            Dictionary<string, string> styles = base.Styles;

            if (this.Icon != null)
                styles.AddOrUpdate("padding-left", "20px");

            return string.Join(";", styles.Select(kvp => kvp.Key + ": " + kvp.Value));
        }

        public override void Add(IDashboardContent content)
        {
            // Don't add blank content.
            if (content == null)
                return;

            var li = new SimpleDashboardContentWithInnerContent("li");
            li.InnerContent.Add(content);
            this.InnerContent.Add(li);
        }

        public override void Add(string htmlContent)
        {
            // Don't add blank content.
            if (string.IsNullOrWhiteSpace(htmlContent))
                return;

            Add(new DashboardCustomContentEx(htmlContent));
        }
    }

    /// <summary>
    /// Exposes the protected child collection publicly and adds Add methods that ignore null or
    /// blank input.
    /// </summary>
    public class SimpleDashboardContentWithInnerContent : SimpleDashboardContent
    {
        /// <summary>
        /// The new modifier hides the base member; code typed as SimpleDashboardContent still sees
        /// only the protected property, but both return the same collection.
        /// </summary>
        public new DashboardContentCollection InnerContent => base.InnerContent;

        public SimpleDashboardContentWithInnerContent(string elementName) : base(elementName)
        {
        }

        public SimpleDashboardContentWithInnerContent(string elementName, params IDashboardContent[] innerContent) :
            base(elementName, innerContent)
        {
        }

        public SimpleDashboardContentWithInnerContent(string elementName, DashboardContentCollection innerContent) :
            base(elementName, innerContent)
        {
        }

        public virtual void Add(IDashboardContent content)
        {
            // Don't add blank content.
            if (content == null)
                return;

            base.InnerContent.Add(content);
        }

        public virtual void Add(string htmlContent)
        {
            // Don't add blank content.
            if (string.IsNullOrWhiteSpace(htmlContent))
                return;

            // This calls the virtual Add, so a subclass override such as the lists' li wrapping
            // also applies to string content.
            Add(new DashboardCustomContentEx(htmlContent));
        }
    }

    public class SimpleDashboardContent : DashboardContentBase
    {
        /// <summary>
        /// Subclasses can override this hook to change which children are serialised without
        /// replacing the collection.
        /// </summary>
        protected virtual IEnumerable<IDashboardContent> GetInnerContent() => this.InnerContent;

        public string ElementName { get; }

        protected DashboardContentCollection InnerContent { get; } = new DashboardContentCollection();

        public SimpleDashboardContent(string elementName)
        {
            if (string.IsNullOrWhiteSpace(elementName))
                throw new ArgumentException("The element name cannot be empty/null", nameof(elementName));

            this.ElementName = elementName;
        }

        /// <summary>
        /// A null array and null entries are both skipped.
        /// </summary>
        protected SimpleDashboardContent(string elementName, params IDashboardContent[] innerContent) : this(elementName)
        {
            if (innerContent != null)
                foreach (var c in innerContent)
                    if (c != null)
                        this.InnerContent.Add(c);
        }

        protected SimpleDashboardContent(string elementName, DashboardContentCollection innerContent) : this(
            elementName)
        {
            // The caller's collection is kept by reference, so changes the caller makes later
            // still appear in the output; null falls back to an empty collection.
            this.InnerContent = innerContent ?? new DashboardContentCollection();
        }

        protected override System.Xml.XmlDocumentFragment GenerateXmlDocumentFragment(System.Xml.XmlDocument xml)
        {
            // Get the parent element with the correct name.
            var parentEl = xml.CreateElement(this.ElementName);

            var innerContent = GetInnerContent();

            // An empty element would serialise as self-closing (for example <ul/>), which HTML
            // does not treat as closed. The no-break space &#160; forces an open/close pair.
            if (innerContent != null && !innerContent.Any())
                // Add an empty character so that it does not auto close
                parentEl.InnerXml = "&#160;";

            // Append the XML of each item of inner content.
            foreach (var c in innerContent)
                parentEl.InnerXml += DashboardHelper.ToXmlString(c, false);
            
            // Each child's XML is appended by reassigning InnerXml, which re-parses the
            // accumulated markup. The element's OuterXml is then parsed into a fragment of the
            // same document, so an empty ul comes out as a ul holding a no-break space rather than
            // a self-closed tag.
            var fragment = xml.CreateDocumentFragment();
            
            // Put all our inner XML into an XmlDocumentFragment
            fragment.InnerXml = parentEl.OuterXml;

            return fragment;
        }
    }
}
