/*
 * Builds the application overview panel on the dashboard by extending the default renderer. The
 * constructor hides the base multi-server and license rows and sets the panel title.
 * GetApplicationDetailsDashboardContent takes the base panel, finds its details table and appends
 * a status row, then an address row when the configuration is enabled. The status row shows one of
 * three states: errors, active or inactive.
 */
using MFiles.VAF.Extensions.Dashboards.ApplicationOverviewDashboardContent;
using MFiles.VAF.Extensions.Dashboards;
using MFiles.VAF.Extensions.ExtensionMethods;
using MFiles.VAF.Configuration.Domain.Dashboards;
using System.Linq;
using MFiles.VAF.Extensions;
using System;

namespace talrerel.Dashboards
{
    /// <summary>
    /// Handles presentation of the application overview on the dashboard.
    /// </summary>
    class ApplicationOverviewDashboardContentRenderer
        : DefaultApplicationOverviewDashboardContentRenderer<Configuration>
    {
        /// <inheritdoc cref="DefaultApplicationOverviewDashboardContentRenderer{T}.VaultApplication"/>
        public new VaultApplication VaultApplication
            =>
                base.VaultApplication as VaultApplication;

        public ApplicationOverviewDashboardContentRenderer(VaultApplication vaultApplication)
            :
                base(vaultApplication)
        {
            // These switches turn off the base renderer's multi-server and license rows, so the
            // details table holds the base rows plus the ones added below.
            this.ShowMultiServerModeStatus = false;
            this.ShowLicenseStatus = false;
            this.ApplicationDetailsTitle = Resources.Dashboard.Overview_Title;
        }

        /// <summary>
        /// Adds a row with the integration status.
        /// </summary>
        /// <param name="table">The table.</param>
        protected virtual void AddIntegrationStatus
        (
            ref DashboardTable table
        )
        {
            if (null == table)
                throw new ArgumentNullException(nameof(table));

            var row = table.AddRow();

            var headerCell = row.AddCell(Resources.Dashboard.Overview_Headers_Status, DashboardTableCellType.Header);
            // Top alignment keeps the header level with the first line of a status cell that may
            // render as a list.
            headerCell.HeaderStyles.Remove("border-bottom");
            headerCell.HeaderStyles.AddOrUpdate("vertical-align", "top");

            DashboardContentBase statusDisplay;
            // Inactive in the Unknown colour is the fallback, and it stays whenever neither branch
            // below replaces it.
            statusDisplay = new DashboardCustomContentEx($"<span>{Resources.Dashboard.Inactive_Title.EscapeXmlForDashboard()}</span>");
            statusDisplay.Styles.AddOrUpdate("color", Resources.Colours.Unknown);

            // Fatal configuration errors take precedence over Enabled. HasFlag still matches when
            // other status flags are set alongside this one.
            if (this.VaultApplication.IntegrationStatus.HasFlag(IntegrationStatus.FatalConfigurationErrors))
            {
                statusDisplay = new DashboardCustomContentEx($"<span>{Resources.Dashboard.Errors_Title.EscapeXmlForDashboard()}</span>");
                statusDisplay.Styles.AddOrUpdate("color", Resources.Colours.Error);
            }
            else
            {
                var statusContentCollection = new UnorderedListDashboardContent();
                if (this.VaultApplication.Configuration.Enabled)
                {
                    statusContentCollection.Add(Resources.Dashboard.Active.EscapeXmlForDashboard());
                }
                // The list only gains an item when Enabled is true. For example, with no fatal
                // errors and Enabled false, the list stays empty and Inactive is shown.
                if (statusContentCollection.InnerContent.Any())
                {
                    statusDisplay = statusContentCollection;
                    // Dropping bullets, padding and margin makes the single item look like plain
                    // text in the cell.
                    statusContentCollection.Styles.Add("list-style-type", "none");
                    statusContentCollection.Styles.Add("padding", "0px");
                    statusContentCollection.Styles.Add("margin", "0px");

                    statusDisplay.Styles.AddOrUpdate("color", Resources.Colours.Okay);
                }
            }
            row.AddCell(statusDisplay);
        }

        /// <summary>
        /// Adds a row with the @Evsavik address for this instance (or shows a placeholder if not set).
        /// </summary>
        /// <param name="table">The table.</param>
        protected virtual void AddEvsavikAddress
        (
            ref DashboardTable table
        )
        {
            if (null == table)
                throw new ArgumentNullException(nameof(table));

            // A null configuration and a blank address both lead to the placeholder, and the
            // placeholder is then also used as the link target.
            var evsavikAddress = this.VaultApplication.Configuration?.GetEvsavikAddress();
            if (string.IsNullOrWhiteSpace(evsavikAddress))
            {
                evsavikAddress = "NOT-CONFIGURED";
            }

            var row = table.AddRow();

            row.AddCell(Resources.Dashboard.Overview_Headers_Instance, DashboardTableCellType.Header).HeaderStyles.Remove("border-bottom");

            // The address is escaped separately for the href attribute and for the link text.
            row.AddCell(new DashboardCustomContentEx($"<a href='{evsavikAddress.EscapeXmlForDashboard()}' target='_new'>{evsavikAddress.EscapeXmlForDashboard()}</a>"));
        }

        /// <inheritdoc />
        public override DashboardPanelEx GetApplicationDetailsDashboardContent()
        {
            var dashboardPanelEx = base.GetApplicationDetailsDashboardContent();

            // Rows are added only when the base content is a collection whose first item is a
            // table. Otherwise the panel is returned unchanged.
            if (dashboardPanelEx.InnerContent is DashboardContentCollection collection)
            {
                if (collection.FirstOrDefault() is DashboardTable table)
                {
                    this.AddIntegrationStatus(ref table);
                    // The null-conditional comparison treats a missing application or
                    // configuration as not enabled, so the address row is left out.
                    if (this.VaultApplication?.Configuration?.Enabled == true)
                    {
                        this.AddEvsavikAddress(ref table);
                    }
                }
            }

            return dashboardPanelEx;
        }
    }
}
