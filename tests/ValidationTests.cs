/*
 * Tests configuration validation: that each editor-labelled setting points to a resource string
 * that exists, the order and wording of findings for a started application's configuration, the
 * checks on each setting one at a time, and that a disabled configuration yields nothing.
 * Validators are either built directly on a new VaultApplication with an explicit configuration or
 * taken from a started application.
 */
using MFiles.VAF.Configuration;
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace talrerel.Tests
{
	public class ValidationTests
	{
		[Fact]
		public void EveryResourceLabelOfTheConfigurationHasAText()
		{
			// The resource class is found through the attribute on Configuration, and its
			// ResourceManager is read by reflection because it is a non-public static property.
			var resourceType = typeof(Configuration).GetCustomAttribute<UsesResourcesAttribute>().ResourceType;
			var resources = (ResourceManager)resourceType
				.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			var editors = new[] { typeof(Configuration), typeof(AdvancedConfiguration) }
				.SelectMany(t => t.GetProperties())
				.Select(p => p.GetCustomAttribute<JsonConfEditorAttribute>())
				.Where(e => e != null)
				.ToList();

			// Six editor attributes across both classes; the count fails if a setting is added or
			// removed without this test being revisited.
			Assert.Equal(6, editors.Count);
			foreach (string text in editors.SelectMany(e => new[] { e.Label, e.HelpText }))
			{
				// Each label and help text must carry the prefix, which is cut off so the
				// remaining key is what the resource lookup uses.
				Assert.StartsWith(ResourceConstants.Prefix, text);
				Assert.False(string.IsNullOrWhiteSpace(resources.GetString(text.Substring(ResourceConstants.Prefix.Length))), text);
			}
		}

		[Fact]
		public void TheFindingsOfTheCurrentConfigurationComeErrorsFirst()
		{
			var application = Host.Start("{'Enabled':true,'EvsavikAddress':'http://evsavik.example.com','EvsavikButtonLabel':'   ','EvsavikPublicToken':'t'}");

			var findings = application.GetConfigurationValidator().ValidateConfiguration();

			// Errors come first, then warnings, then successes, regardless of the order of the
			// settings.
			Assert.Equal(new[]
			{
				"Error The button label is only white space.",
				"Warning The Evsavik address does not use https.",
				"Success The public token is set."
			}, findings.Select(f => $"{f.Type} {f.Description}"));
		}

		[Theory]
		[InlineData("{'EvsavikAddress':''}", ValidationFindingType.Error, "The Evsavik address is not set.")]
		[InlineData("{'EvsavikAddress':'evsavik.example.com'}", ValidationFindingType.Error, "The Evsavik address is not a valid absolute address.")]
		[InlineData("{'EvsavikAddress':'https://evsavik.example.com'}", ValidationFindingType.Success, "The Evsavik address is valid.")]
		[InlineData("{'EvsavikButtonLabel':''}", ValidationFindingType.Warning, "The button label is not set; the default label is used.")]
		[InlineData("{'EvsavikButtonLabel':'123456789012345678901234567890123456789012345678901'}", ValidationFindingType.Error, "The button label is longer than 50 characters.")]
		[InlineData("{'EvsavikButtonLabel':'12345678901234567890123456789012345678901234567890'}", ValidationFindingType.Success, "The button label is valid.")]
		[InlineData("{'EvsavikPublicToken':''}", ValidationFindingType.Warning, "The public token is not set.")]
		public void EachSettingIsChecked(string configuration, ValidationFindingType type, string description)
		{
			var config = JsonConvert.DeserializeObject<Configuration>(configuration);
			// Enabled is forced on, since a disabled configuration yields no findings at all.
			config.Enabled = true;

			// A null vault with an explicit configuration validates it without starting the
			// application.
			var findings = new DefaultConfigurationValidator(new VaultApplication()).ValidateConfiguration(null, config);

			Assert.Contains(findings, f => f.Type == type && f.Description == description);
		}

		[Fact]
		public void ADisabledConfigurationHasNoFindings()
		{
			// Enabled is left at its default, and with that the blank address produces no error.
			var config = new Configuration { EvsavikAddress = "" };

			Assert.Empty(new DefaultConfigurationValidator(new VaultApplication()).ValidateConfiguration(null, config));
		}
	}
}
