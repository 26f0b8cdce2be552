/*
 * Tests that drive VaultApplication through Host.Start on an in-memory Vault and check the
 * outcome: which UIX packages end up listed in the vault and what is logged, how the integration
 * status follows the stored or saved configuration, and which object types are offered as
 * configuration options. Each test builds its own application and vault, so no state carries from
 * one test to the next.
 */
using MFiles.VAF.Configuration.AdminConfigurations;
using MFilesAPI;
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace talrerel.Tests
{
	public class ApplicationTests
	{
		[Fact]
		public void StartInstallsThePackagesAndComputesTheStatus()
		{
			var application = new VaultApplication();
			var vault = new Vault { StoredConfiguration = JObject.Parse("{'Enabled':true}") };
			// The vault already lists the first package, so the start meets it as already
			// installed while the second package is new.
			vault.Applications.Add("evsavik.uix");

			string log = Host.Start(application, vault, "evsavik.uix.mfappx", "evsavik.new.uix.mfappx");

			// Installing the first package again fails with "already exists", which is not logged.
			Assert.DoesNotContain("Could not install", log);
			// The existing entry is kept once and the new package follows it, so the repeated
			// install adds no duplicate.
			Assert.Equal(new[] { "evsavik.uix", "evsavik.new.uix" }, vault.Applications);
			Assert.Equal(IntegrationStatus.Active, application.IntegrationStatus);
			Assert.NotNull(application.GetStatusDashboardContent(null));
		}

		[Fact]
		public void AMissingPackageIsLoggedAndTheOtherIsStillInstalled()
		{
			var vault = new Vault();

			// Only the second package file is written to the working directory, which leaves the
			// first one missing.
			string log = Host.Start(new VaultApplication(), vault, "evsavik.new.uix.mfappx");

			Assert.Contains("ERROR talrerel.VaultApplication: Could not install UIX application as evsavik.uix.mfappx does not exist", log);
			Assert.Equal(new[] { "evsavik.new.uix" }, vault.Applications);
		}

		[Theory]
		[InlineData("{'Enabled':true,'EvsavikAddress':'https://evsavik.example.com','EvsavikButtonLabel':'Open','EvsavikPublicToken':'t'}", IntegrationStatus.Active)]
		[InlineData("{'Enabled':false,'EvsavikAddress':''}", IntegrationStatus.Inactive)]
		[InlineData("{'Enabled':true,'EvsavikAddress':''}", IntegrationStatus.FatalConfigurationErrors | IntegrationStatus.Active)]
		public void SavingAConfigurationRecomputesTheStatus(string configuration, IntegrationStatus status)
		{
			// Starting disabled means each case shows that saving, not starting, sets the status.
			var application = Host.Start("{'Enabled':false}");

			application.SaveConfiguration(configuration);

			Assert.Equal(status, application.IntegrationStatus);
		}

		[Fact]
		public void ObjectTypeOptionsAreTheVaultsOwnTypesSortedByName()
		{
			var vault = new Vault();
			vault.ObjectTypes.Add(new ObjType { ID = 0, NameSingular = "Document", GUID = "{D}" });
			vault.ObjectTypes.Add(new ObjType { ID = 102, NameSingular = "Project", GUID = "{P}" });
			// Employee is marked External and Document has ID 0; the expected result leaves out
			// both and orders the rest by name, not by ID.
			vault.ObjectTypes.Add(new ObjType { ID = 103, NameSingular = "Employee", GUID = "{E}", External = true });
			vault.ObjectTypes.Add(new ObjType { ID = 101, NameSingular = "Customer", GUID = "{C}" });

			var options = new ValidObjectTypes<VaultApplication>().GetOptions(new ConfigurationRequestContext { Vault = vault });

			Assert.Equal(new[] { "Customer {C}", "Project {P}" }, options.Select(o => $"{o.Label} {o.Value}"));
		}
	}
}
