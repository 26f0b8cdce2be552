// Stand-in for the application part of the vault application framework: the base of a configurable vault
// application and what the server does with it (start it on a vault, save its configuration, route the
// calls of client-side apps, show its dashboards).
using MFiles.VAF.AppTasks;
using MFiles.VAF.Common;
using MFiles.VAF.Configuration;
using MFiles.VAF.Configuration.AdminConfigurations;
using MFiles.VAF.Configuration.Domain.Dashboards;
using MFiles.VAF.Configuration.JsonAdaptor;
using MFiles.VAF.Configuration.Logging;
using MFiles.VAF.Extensions;
using MFiles.VAF.Extensions.Dashboards;
using MFiles.VAF.Extensions.Dashboards.ApplicationOverviewDashboardContent;
using MFiles.VAF.Extensions.ExtensionMethods;
using MFilesAPI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MFiles.VAF
{
	public abstract class VaultApplicationBase
	{
		protected VaultApplicationBase() => this.Logger = LogManager.GetLogger(this.GetType());

		protected ILogger Logger { get; }

		/// <summary>
		/// The vault the application was started on.
		/// </summary>
		public Vault PermanentVault { get; protected set; }

		/// <summary>
		/// Runs the call of a client-side app named <paramref name="name"/> in its
		/// <see cref="JsonVaultExtensionMethodAttribute"/>, with the JSON input of <paramref name="env"/>;
		/// returns the result as JSON.
		/// </summary>
		public string RunExtensionMethod(string name, EventHandlerEnvironment env)
		{
			var method = this.GetType()
				.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.GetCustomAttribute<JsonVaultExtensionMethodAttribute>()?.Name == name)
				?? throw new ArgumentException($"No vault extension method is named {name}.", nameof(name));
			var parameters = method.GetParameters();
			object first = parameters[0].ParameterType == typeof(EventHandlerEnvironment) ? (object)env : env.Vault;
			object input = JsonConvert.DeserializeObject(env.Input ?? "", parameters[1].ParameterType);
			return JsonConvert.SerializeObject(method.Invoke(this, new[] { first, input }));
		}
	}
}

namespace MFiles.VAF.AppTasks
{
	/// <summary>
	/// Resolves the task queues of an application; the server stand-in runs no tasks.
	/// </summary>
	public class TaskQueueResolver
	{
	}
}

namespace MFiles.VAF.Common
{
	/// <summary>
	/// What a call from a client-side app carries.
	/// </summary>
	public class EventHandlerEnvironment
	{
		public int CurrentUserID { get; set; }

		public Vault Vault { get; set; }

		/// <summary>
		/// The call's input, as JSON.
		/// </summary>
		public string Input { get; set; }
	}

	public static class MFUtils
	{
		/// <summary>
		/// Whether <paramref name="exception"/> tells that what was to be added is there already.
		/// </summary>
		public static bool IsMFilesAlreadyExistsError(Exception exception)
			=> exception is COMException comException
				&& comException.ErrorCode == CustomApplicationManagementOperations.AlreadyExists;
	}
}

namespace MFiles.VAF.Extensions.Configuration
{
	public abstract class ConfigurationBase
	{
	}
}

namespace MFiles.VAF.Extensions
{
	/// <summary>
	/// Marks a method that client-side apps call by <see cref="Name"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class JsonVaultExtensionMethodAttribute : Attribute
	{
		public JsonVaultExtensionMethodAttribute(string name) => this.Name = name;

		public string Name { get; }

		public MFVaultAccess RequiredVaultAccess { get; set; }
	}

	public abstract class ConfigurableVaultApplicationBase<TSecureConfiguration>
		: VaultApplicationBase
		where TSecureConfiguration : class, new()
	{
		protected TSecureConfiguration Configuration { get; private set; }

		public TaskQueueResolver TaskQueueResolver { get; set; }

		public SvgLogoSource DashboardLogo { get; set; }

		/// <summary>
		/// Starts the application on <paramref name="vault"/> as the server does: initialization, then the
		/// configuration stored in the vault (defaults where none), then the start.
		/// </summary>
		public void StartOperations(Vault vault)
		{
			this.PermanentVault = vault;
			this.InitializeApplication(vault);
			this.Configuration = ConfigurationJson.Read<TSecureConfiguration>(vault.StoredConfiguration?.ToString());
			this.PopulateConfigurationObjects(vault);
			this.StartApplication();
		}

		/// <summary>
		/// Saves the configuration in <paramref name="json"/> as the admin's configuration editor does:
		/// validated, stored in the vault and set.
		/// </summary>
		public void SaveConfiguration(string json)
		{
			var configuration = ConfigurationJson.Read<TSecureConfiguration>(json);
			bool isValid = IsValid(this.CustomValidation(this.PermanentVault, configuration));
			var oldConfiguration = this.Configuration;
			this.PermanentVault.StoredConfiguration = JObject.FromObject(configuration);
			this.Configuration = configuration;
			this.OnConfigurationUpdated(oldConfiguration, isValid, true);
		}

		/// <summary>
		/// Whether the current configuration has no error in <paramref name="vault"/>.
		/// </summary>
		protected bool IsValid(Vault vault) => IsValid(this.CustomValidation(vault, this.Configuration));

		private static bool IsValid(IEnumerable<ValidationFinding> findings)
			=> !findings.Any(f => f.Type == ValidationFindingType.Error
				|| f.Type == ValidationFindingType.SchemaError
				|| f.Type == ValidationFindingType.Exception);

		protected virtual void InitializeApplication(Vault vault)
		{
		}

		protected virtual void PopulateConfigurationObjects(Vault vault)
		{
		}

		protected virtual void StartApplication()
		{
		}

		protected virtual void OnConfigurationUpdated(TSecureConfiguration oldConfiguration, bool isValid, bool updateExternals)
		{
		}

		protected virtual IEnumerable<ValidationFinding> CustomValidation(Vault vault, TSecureConfiguration config)
			=> Enumerable.Empty<ValidationFinding>();

		protected virtual IApplicationOverviewDashboardContentRenderer GetApplicationOverviewDashboardContentRenderer()
			=> new DefaultApplicationOverviewDashboardContentRenderer<TSecureConfiguration>(this);

		public virtual IEnumerable<IDashboardContent> GetStatusDashboardRootItems(IConfigurationRequestContext context)
		{
			yield return this.GetApplicationOverviewDashboardContent(context);
			yield return this.GetLoggingDashboardContent(context);
		}

		public virtual IDashboardContent GetApplicationOverviewDashboardContent(IConfigurationRequestContext context)
			=> this.GetApplicationOverviewDashboardContentRenderer()?.GetDashboardContent();

		/// <summary>
		/// The log entries recorded so far.
		/// </summary>
		public virtual IDashboardContent GetLoggingDashboardContent(IConfigurationRequestContext context)
		{
			var entries = LogManager.Entries;
			return new DashboardPanelEx
			{
				Title = "Logging",
				InnerContent = new DashboardCustomContentEx(entries.Any()
					? $"<ul>{string.Concat(entries.Select(e => $"<li>{e.EscapeXmlForDashboard()}</li>"))}</ul>"
					: "<p>Nothing has been logged.</p>")
			};
		}
	}
}
