using MFiles.VAF.Common;
using MFiles.VAF.Configuration.AdminConfigurations;
using MFiles.VAF.Configuration.Domain.Dashboards;
using MFilesAPI;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using talrerel;
using Xunit;

// The application logs to standard error and installs packages from the working directory, both process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace talrerel.Tests
{
	/// <summary>
	/// Joins <see cref="VaultApplication"/> to a stand-in vault as the example host does.
	/// </summary>
	internal static class Host
	{
		/// <summary>
		/// Starts the application on <paramref name="vault"/> in a working directory that holds
		/// <paramref name="packages"/>; returns what it logged meanwhile.
		/// </summary>
		public static string Start(VaultApplication application, Vault vault, params string[] packages)
		{
			string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(directory);
			foreach (string package in packages)
				File.WriteAllText(Path.Combine(directory, package), "");

			var log = new StringWriter();
			var (error, workingDirectory) = (Console.Error, Environment.CurrentDirectory);
			Console.SetError(log);
			Environment.CurrentDirectory = directory;
			try
			{
				application.StartOperations(vault);
			}
			finally
			{
				Console.SetError(error);
				Environment.CurrentDirectory = workingDirectory;
				Directory.Delete(directory, true);
			}
			return log.ToString();
		}

		/// <summary>
		/// An application started on a vault that stores <paramref name="configuration"/>.
		/// </summary>
		public static VaultApplication Start(string configuration, Vault vault = null)
		{
			var application = new VaultApplication();
			vault = vault ?? new Vault();
			vault.StoredConfiguration = JObject.Parse(configuration);
			Start(application, vault);
			return application;
		}

		public static string Call(VaultApplication application, string name, string input)
			=> application.RunExtensionMethod(name, new EventHandlerEnvironment { Vault = application.PermanentVault, Input = input });

		public static string Html(IDashboardContent content) => DashboardHelper.ToXmlString(content, false);

		public static string Dashboard(VaultApplication application)
			=> string.Concat(application.GetStatusDashboardRootItems(new ConfigurationRequestContext { Vault = application.PermanentVault }).Select(Html));
	}
}
