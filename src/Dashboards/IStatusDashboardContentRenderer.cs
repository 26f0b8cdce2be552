/*
 * Contract for producing the single top-level status dashboard content.
 */
using MFiles.VAF.Configuration.Domain.Dashboards;

// ReSharper disable once CheckNamespace

namespace talrerel.Dashboards
{
    public interface IStatusDashboardContentRenderer
    {
        IDashboardContent GetDashboardContent();
    }
}
