using System;
using MFiles.VAF.Extensions.Dashboards;
using Newtonsoft.Json.Linq;

namespace talrerel.Dashboards
{
    /// <summary>
    /// Base for dashboard renderers that turn resource strings into paragraph content.
    /// </summary>
    public abstract class ContentRendererBase
    {

        /// <summary>
        /// Converts a string value into <see cref="DashboardCustomContentEx"/> wrapped in paragraph tags (words split by carriage returns into multiple paragraphs).
        /// </summary>
        /// <param name="input">The input to wrap.</param>
        /// <returns>The input in dashboard content.</returns>
        protected DashboardCustomContentEx ResourceStringToDashboardCustomContentEx(string input) =>
            null == input ? null : new DashboardCustomContentEx($"<p>{input.Replace(Environment.NewLine, "</p><p>").Replace("<p></p>", "")}</p>");
    }
}
