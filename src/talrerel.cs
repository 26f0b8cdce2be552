using MFiles.VAF;
using MFiles.VAF.AppTasks;
using MFiles.VAF.Common;
using MFiles.VAF.Configuration;
using MFiles.VAF.Configuration.AdminConfigurations;
using MFiles.VAF.Configuration.Domain.Dashboards;
using MFiles.VAF.Configuration.JsonAdaptor;
using MFiles.VAF.Configuration.Logging;
using MFiles.VAF.Extensions;
using MFiles.VAF.Extensions.Configuration;
using MFiles.VAF.Extensions.Dashboards;
using MFiles.VAF.Extensions.Dashboards.ApplicationOverviewDashboardContent;
using MFilesAPI;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;

namespace talrerel
{
	/// <summary>
	/// Defines that the class uses the Configuration resources.
	/// </summary>
	public class UsesConfigurationResourcesAttribute
		: UsesResourcesAttribute
	{
		/// <summary>
		/// Defines that the class uses the Configuration resources.
		/// </summary>
		public UsesConfigurationResourcesAttribute()
			: base(typeof(Resources.Configuration))
		{ }
	}

	/// <summary>
	/// Defines that the class uses the Dashboard resources.
	/// </summary>
	public class UsesDashboardResourcesAttribute
		: UsesResourcesAttribute
	{
		/// <summary>
		/// Defines that the class uses the Dashboard resources.
		/// </summary>
		public UsesDashboardResourcesAttribute()
			: base(typeof(Resources.Dashboard))
		{ }
	}

	[UsesConfigurationResources]
	[DataContract]
	public class Configuration
		: ConfigurationBase
	{

		internal const string DefaultEvsavikAddress = "https://app.dortarix.com";
		internal const string DefaultEvsavikButtonLabel = "Go to M-Files Evsavik";
		internal const string DefaultEvsavikPublicToken = "";


		/// <summary>
		/// The logger used for <see cref="Configuration"/>
		/// </summary>
		private ILogger Logger { get; } =
			LogManager.GetLogger(typeof(Configuration));

		/// <summary>
		/// Defines whether any dashboards are shown.
		/// </summary>
		[DataMember]
		[Security(ViewBy = SecurityAttribute.UserLevel.VaultAdmin, ChangeBy = SecurityAttribute.UserLevel.VaultAdmin)]
		[JsonConfEditor(
			Label = ResourceConstants.Prefix + nameof(Resources.Configuration.Enabled_Label),
			HelpText = ResourceConstants.Prefix + nameof(Resources.Configuration.Enabled_HelpText),
			DefaultValue = false)]
		public bool Enabled { get; set; } = false;
        /// <summary>
        /// Defines M-Files Evsavik address.
        /// </summary>
        [DataMember]
        [Security(ViewBy = SecurityAttribute.UserLevel.VaultAdmin, ChangeBy = SecurityAttribute.UserLevel.VaultAdmin)]
        [JsonConfEditor(
			Label = ResourceConstants.Prefix + nameof(Resources.Configuration.EvsavikAddress_Label),
			HelpText = ResourceConstants.Prefix + nameof(Resources.Configuration.EvsavikAddress_HelpText),
			IsRequired = false,
			DefaultValue = DefaultEvsavikAddress,
			Hidden = true,
			ShowWhen = ".parent._children{.key == 'Enabled' && (.value == true ) }")]
        public string EvsavikAddress { get; set; } = DefaultEvsavikAddress;

        /// <summary>
        /// Defines button label.
        /// </summary>
        [DataMember]
        [Security(
			ViewBy = SecurityAttribute.UserLevel.VaultAdmin,
			ChangeBy = SecurityAttribute.UserLevel.VaultAdmin)]
        [JsonConfEditor(
			Label = ResourceConstants.Prefix + nameof(Resources.Configuration.EvsavikButtonLabel_Label),
			HelpText = ResourceConstants.Prefix + nameof(Resources.Configuration.EvsavikButtonLabel_HelpText),
			IsRequired = false,
			DefaultValue = DefaultEvsavikButtonLabel,
			Hidden = true,
			ShowWhen = ".parent._children{.key == 'Enabled' && (.value == true ) }")]
        public string EvsavikButtonLabel { get; set; } = DefaultEvsavikButtonLabel;

		/// <summary>
		/// Get M-Files Evsavik Molly address.
		/// </summary>
		public string GetEvsavikAddress()
		{
			// A null, empty or whitespace setting uses the default address before parsing.
			string evsavikAddress = string.IsNullOrWhiteSpace(EvsavikAddress)
				? DefaultEvsavikAddress
				: EvsavikAddress;

			try
			{
				if (!Uri.TryCreate(evsavikAddress, UriKind.Absolute, out Uri uri))
					throw new InvalidOperationException("Could not parse Evsavik address to a URI.");

				evsavikAddress = uri.ToString();
				int limiter = 100;
				while (evsavikAddress?.EndsWith("/") == true && limiter-- > 0)
					evsavikAddress = evsavikAddress.Substring(0, evsavikAddress.Length - 1);
				return evsavikAddress;
			}
			catch (Exception ex)
			{
                Logger?.Trace(ex, $"Could not parse Evsavik installation address.");
				// Any failure, including an address that is not absolute, falls back to the
				// default address rather than returning null.
				return DefaultEvsavikAddress;
			}
		}

        /// <summary>
        /// Get Button label
        /// </summary>
        public string GetEvsavikButtonLabel()
        {
            // A blank label falls back to the default label. A label over 50 characters is still
            // returned here; only validation reports it.
            return string.IsNullOrWhiteSpace(EvsavikButtonLabel)
                ? DefaultEvsavikButtonLabel
                : EvsavikButtonLabel;
        }

        /// <summary>
        /// Defines M-Files Evsavik PublicToken.
        /// </summary>
        [DataMember]
        [Security(ViewBy = SecurityAttribute.UserLevel.VaultAdmin, ChangeBy = SecurityAttribute.UserLevel.VaultAdmin)]
        [JsonConfEditor(
			Label = ResourceConstants.Prefix + nameof(Resources.Configuration.EvsavikPublicToken_Label),
			HelpText = ResourceConstants.Prefix + nameof(Resources.Configuration.EvsavikPublicToken_HelpText),
			IsRequired = false,
			DefaultValue = DefaultEvsavikPublicToken,
			Hidden = true,
			ShowWhen = ".parent._children{.key == 'Enabled' && (.value == true ) }")]
        public string EvsavikPublicToken { get; set; } = DefaultEvsavikPublicToken;

		/// <summary>
		/// Get M-Files Evsavik Molly PublicToken.
		/// </summary>
		public string GetEvsavikPublicToken()
        {
			// Whitespace-only tokens are normalized to an empty string, so callers never receive
			// null.
			return string.IsNullOrWhiteSpace(EvsavikPublicToken)
				? string.Empty
				: EvsavikPublicToken;
		}
	}

	/// <summary>
	/// Default implementation of <see cref="IConfigurationValidator"/>.
	/// <para>Performs basic checks on properties of <see cref="Configuration"/>.</para>
	/// <para>If your configuration utilizes properties that need more complex validation, you can inherit this class and extend the validation.</para>
	/// </summary>
	public class DefaultConfigurationValidator
		: IConfigurationValidator
	{

		private ILogger Logger { get; } = 
			LogManager.GetLogger(typeof(DefaultConfigurationValidator));

		/// <summary>
		/// Creates a new instance of <see cref="DefaultConfigurationValidator"/>.
		/// </summary>
		/// <param name="vaultApplication"><see cref="VaultApplication"/> of the application.</param>
		public DefaultConfigurationValidator(VaultApplication vaultApplication)
		{
			VaultApplication = vaultApplication ?? throw new ArgumentNullException(nameof(vaultApplication));
		}

		/// <summary>
		/// Related <see cref="VaultApplication"/>.
		/// </summary>
		protected VaultApplication VaultApplication { get; }
		/// <summary>
		/// Configuration of <see cref="VaultApplication"/>.
		/// </summary>
		protected Configuration Configuration => VaultApplication.Configuration;


		/// <summary>
		/// Validate status of <see cref="Configuration.EvsavikAddress"/>.
		/// </summary>
		protected virtual IEnumerable<ValidationFinding> GetEvsavikAddressValidationFindings(string EvsavikAddress)
		{
			if (string.IsNullOrWhiteSpace(EvsavikAddress))
			{
				yield return new ValidationFinding(ValidationFindingType.Error,
					"EvsavikAddress", Resources.Validation.Configuration_EvsavikAddress_NotSet);
			}
			else
			{
				if (!Uri.TryCreate(EvsavikAddress, UriKind.Absolute, out Uri uri))
				{
					yield return new ValidationFinding(ValidationFindingType.Error,
					"EvsavikAddress", Resources.Validation.Configuration_EvsavikAddress_Invalid);
				}
				else
				{
					// An absolute URI with any scheme other than https, such as http, is only a
					// warning. The configuration stays usable.
					if (uri.Scheme?.ToLower() != "https")
					{
						yield return new ValidationFinding(ValidationFindingType.Warning,
							"EvsavikAddress", Resources.Validation.Configuration_EvsavikAddress_DoesNotUseHttps);
					}
					else
					{
						yield return new ValidationFinding(ValidationFindingType.Success,
							"EvsavikAddress", Resources.Validation.Configuration_EvsavikAddress_Valid);
					}
				}
            }
		}
        /// <summary>
        /// Validate status of <see cref="Configuration.EvsavikButtonLabel"/>.
        /// </summary>
        protected virtual IEnumerable<ValidationFinding> GetEvsavikButtonLabelValidationFindings(string EvsavikButtonLabel)
        {
            // Null or empty is a warning, because the button falls back to the default label.
            if (string.IsNullOrEmpty(EvsavikButtonLabel))
            {
                yield return new ValidationFinding(ValidationFindingType.Warning,
					"EvsavikButtonLabel", Resources.Validation.Configuration_EvsavikButtonLabel_NotSet);
            }
            else
            {
                // A label made only of whitespace is an error, even though GetEvsavikButtonLabel
                // would substitute the default.
                if (EvsavikButtonLabel.All(Char.IsWhiteSpace))
                {
                    yield return new ValidationFinding(ValidationFindingType.Error,
						"EvsavikButtonLabel", Resources.Validation.Configuration_EvsavikButtonLabel_Invalid);
                }
				else if (EvsavikButtonLabel.Length > 50)
				{
					yield return new ValidationFinding(ValidationFindingType.Error,
						"EvsavikButtonLabel", Resources.Validation.Configuration_EvsavikButtonLabel_TooLong);
				}
				else
                {
                    yield return new ValidationFinding(ValidationFindingType.Success,
						"EvsavikButtonLabel", Resources.Validation.Configuration_EvsavikButtonLabel_Valid);
                }
            }
        }

		/// <summary>
		/// Validate status of <see cref="Configuration.EvsavikPublicToken"/>.
		/// </summary>
		protected virtual IEnumerable<ValidationFinding> GetEvsavikPublicTokenValidationFindings(string EvsavikPublicToken)
		{
			// An empty token is only a warning, and any non-empty value counts as set. Whitespace
			// passes here but GetEvsavikPublicToken turns it into an empty string.
			if (string.IsNullOrEmpty(EvsavikPublicToken))
			{
				yield return new ValidationFinding(ValidationFindingType.Warning,
					"EvsavikPublicToken", Resources.Validation.Configuration_EvsavikPublicToken_NotSet);
			}
			else
			{
				yield return new ValidationFinding(ValidationFindingType.Success,
					"EvsavikPublicToken", Resources.Validation.Configuration_EvsavikPublicToken_Set);
			}
		}

        /// <summary>
        /// Performs validation for given <paramref name="config"/>.
        /// </summary>
        /// <param name="vault">Vault to use.</param>
        /// <param name="config">Configuration object to validate.</param>
        /// <returns>Findings against configuration.</returns>
        public virtual IEnumerable<ValidationFinding> ValidateConfiguration(Vault vault = null, Configuration config = null)
        {
            vault = vault ?? VaultApplication.PermanentVault;
            config = config ?? this.Configuration;

            var output = new List<ValidationFinding>();
            // A disabled or null configuration yields no findings at all, so none of the settings
            // are checked while the integration is off.
            if (config?.Enabled ?? false)
            {
                output.AddRange(GetEvsavikAddressValidationFindings(config.EvsavikAddress));
                output.AddRange(GetEvsavikButtonLabelValidationFindings(config.EvsavikButtonLabel));
                output.AddRange(GetEvsavikPublicTokenValidationFindings(config.EvsavikPublicToken));
            }

            // OrderByDescending is a stable sort, so findings are grouped errors first, then
            // warnings, successes and information. Within each group the address, label, token
            // order is kept.
            return output
				.OrderByDescending(f => f.Type switch
				{
					ValidationFindingType.Error => 5,
					ValidationFindingType.SchemaError => 5,
					ValidationFindingType.Warning => 4,
					ValidationFindingType.Success => 3,
					ValidationFindingType.Information => 2,
					ValidationFindingType.Hidden => 2,
					_ => 0
				});
        }
    }

    /// <summary>
    /// Primary class of the application.
    /// <para>Provides easy access to common functionalities of the application.</para>
    /// </summary>
    public class VaultApplication
		: ConfigurableVaultApplicationBase<Configuration>
    {

        /// <summary>
        /// Current integration status of the application.
        /// </summary>
        public IntegrationStatus IntegrationStatus { get; set; } = IntegrationStatus.Pending;

		/// <summary>
		/// The VAF task queue resolver.
		/// </summary>
		/// <remarks>This has to have internal visibility, because it is accessed by internal members.</remarks>
		// ReSharper disable once MemberCanBePrivate.Global
		internal new TaskQueueResolver TaskQueueResolver
		{
			get => base.TaskQueueResolver;
			set => base.TaskQueueResolver = value;
		}

		/// <summary>
		/// Returns an instance of <see cref="IApplicationOverviewDashboardContentRenderer"/> responsible for rendering content of the application overview dashboard.
		/// <para>This is also the first dashboard that the users see when they open the status dashboard view of the application configuration.</para>
		/// </summary>
		/// <returns>The renderer.</returns>
		protected override IApplicationOverviewDashboardContentRenderer GetApplicationOverviewDashboardContentRenderer()
			=> new Dashboards.ApplicationOverviewDashboardContentRenderer(this);

		/// <summary>
		/// Gets the root items for the status dashboard.
		/// These dashboards are visible when the user accesses the "Status" page of the application configuration.
		/// </summary>
		/// <param name="context">The current configuration request context.</param>
		public override IEnumerable<IDashboardContent> GetStatusDashboardRootItems(IConfigurationRequestContext context)
		{
			var content = new List<Func<IConfigurationRequestContext, IDashboardContent>>
			{
				GetApplicationOverviewDashboardContent,
				GetStatusDashboardContent,
				GetLoggingDashboardContent,
			};

			// Each section is rendered on its own. One failing section becomes an exception panel
			// instead of hiding the remaining sections.
			foreach (var getContent in content)
			{
				IDashboardContent result = null;
				try
				{
					result = getContent(context);
				}
				catch (Exception ex)
				{
					Logger?.Error(ex, $"Could not render dashboard section ({getContent.Method.DeclaringType}.{getContent.Method.Name}).");
					result = new ExceptionDashboardPanel(ex, $"Could not render {getContent.Method.Name}");
				}

				// Sections that return null are left out. For example, the status section returns
				// null until StartApplication has created its renderer.
				if (null != result)
					yield return result;
			}
		}

        /// <summary>
        /// Renderer for the main status dashboard.
        /// </summary>
        protected internal talrerel.Dashboards.IStatusDashboardContentRenderer StatusDashboardContentRenderer { get; set; }
        /// <summary>
        /// Returns renderer for the main status dashboard.
        /// </summary>
        /// <returns>Status dashboard content renderer.</returns>
        protected virtual talrerel.Dashboards.IStatusDashboardContentRenderer GetStatusDashboardContentRenderer()
	        => new Dashboards.DefaultStatusDashboardContentRenderer(this);
        /// <summary>
        /// Gets the status dashboard.
        /// </summary>
        public virtual IDashboardContent GetStatusDashboardContent(IConfigurationRequestContext context)
			=> StatusDashboardContentRenderer?.GetDashboardContent();

		/// <summary>
		/// Retrieves the main configuration as JSON.
		/// </summary>
		[JsonVaultExtensionMethod("MFiles.Evsavik.UIX.GetConfiguration",
			RequiredVaultAccess = MFVaultAccess.MFVaultAccessNone)]
		// ReSharper disable once UnusedMember.Local
		private GetConfigurationOutput GetConfiguration(EventHandlerEnvironment env, GetConfigurationInput input)
		{
			// The client type is only logged. It does not change the output.
			Logger?.Trace($"Configuration request received from user {env.CurrentUserID} with client type {input?.ClientType?.ToString() ?? "Unknown"}");

            return new GetConfigurationOutput()
			{
				IntegrationStatus = (int)this.IntegrationStatus,
				EvsavikAddress = this.Configuration?.GetEvsavikAddress(),
                EvsavikButtonLabel = this.Configuration?.GetEvsavikButtonLabel(),
                EvsavikPublicToken = this.Configuration?.GetEvsavikPublicToken()
			};
		}
        
		/// <summary>
		/// Returns validator of configuration.
		/// </summary>
		/// <returns>Configuration validator.</returns>
		public virtual IConfigurationValidator GetConfigurationValidator() => new DefaultConfigurationValidator(this);

		/// <summary>
		/// Output of <see cref="GetConfiguration(EventHandlerEnvironment, GetConfigurationInput)"/>
		/// </summary>
		public class GetConfigurationOutput
		{
			public int IntegrationStatus { get; set; }

			public string EvsavikAddress { get; set; }

            public string EvsavikButtonLabel { get; set; }
            public string EvsavikPublicToken { get; set; }
		}

		/// <summary>
		/// Input for <see cref="GetConfiguration(EventHandlerEnvironment, GetConfigurationInput)"/>
		/// </summary>
		public class GetConfigurationInput
		{
			/// <summary>
			/// The desired formatting of the output.
			/// </summary>
			public int? ClientType { get; set; }
		}

		protected virtual void UpdateIntegrationStatus(Vault vault = null)
		{
			// A disabled or missing configuration always reports Inactive, without running
			// validation.
			if(!(Configuration?.Enabled ?? false))
			{
				IntegrationStatus = IntegrationStatus.Inactive;
				return;
			}

			// Validity picks the base status: Pending when valid, FatalConfigurationErrors otherwise.
			IntegrationStatus status = IsValid(vault ?? PermanentVault) 
				? IntegrationStatus.Pending
				: IntegrationStatus.FatalConfigurationErrors;

			if (Configuration?.Enabled ?? false)
			{
				// The Active flag is combined in, giving Active or FatalConfigurationErrors|Active while
				// enabled.
				status |= IntegrationStatus.Active;
			}

			IntegrationStatus = status;
		}
	   
		/// <summary>
		/// Action to perform when configuration has been updated and is valid.
		/// </summary>
		/// <remarks>
		/// This functionality as it is makes sure that the status dashboard and any other UI using <see cref="IntegrationStatus"/>
		/// is updated.
		/// </remarks>
		/// <param name="oldConfiguration">Previous configuration.</param>
		/// <param name="isValid">Whether new configuration <see cref="IsValid(Vault, Configuration)"/>.</param>
		/// <param name="updateExternals">Whether external elements (e.g. file based configuration) should be also updated.</param>
		protected override void OnConfigurationUpdated(Configuration oldConfiguration, bool isValid, bool updateExternals)
		{
			// The base call runs first, so Configuration already holds the new values when the
			// status is recomputed.
			base.OnConfigurationUpdated(oldConfiguration, isValid, updateExternals);

			UpdateIntegrationStatus();
		}

		/// <summary>
		/// Populates and updates the content of the configuration objects.
		/// <para>
		/// Note that this gets executed in a task inside a thread with <see cref="Vault" />
		/// so it should be used while updating configuration objects.</para>
		/// </summary>
		/// <param name="vault">Permanent vault connection during ApplicationInitialization.</param>
		protected override void PopulateConfigurationObjects(Vault vault)
		{
			// Runs on the permanent vault passed in during initialization, and the status is
			// computed against that connection.
			base.PopulateConfigurationObjects(vault);
			
			UpdateIntegrationStatus(vault);
		}
        
        /// <summary>
        /// Validation that should be performed on this configuration file.
        /// </summary>
        protected override IEnumerable<ValidationFinding> CustomValidation(Vault vault, Configuration config)
        {
            foreach(var item in base.CustomValidation(vault, config))
                yield return item;

            // The validator is created anew on every validation call.
            IConfigurationValidator validator = GetConfigurationValidator();
            if (validator == null)
            {
                Logger?.Warn($"Could not validate configuration as validator is null.");
            }
            else
            {
                // Findings from the base validation are yielded before the validator's findings.
                foreach (var item in validator.ValidateConfiguration(vault, config))
                    yield return item;
            }
        }

        /// <summary>
        /// Represents the ObjVerEx with ObjectID and ObjectType
        /// </summary>
        public class Context
		{
			/// <summary>
			/// The object type of the context.
			/// </summary>
			public int ObjectType { get; set; }

			/// <summary>
			/// The ID of the context.
			/// </summary>
			public int ID { get; set; }

            public class ViewInput
			{
                public int Environment { get; set; }

                public int ObjectType { get; set; }

                public string FolderDefs { get; set; } = "";
			}
		}

		/// <summary>
		/// Parses FolderDefs from the provided <paramref name="input"/>.
		/// </summary>
		/// <param name="input">Input containing the serialized property values.</param>
		/// <returns></returns>
		protected virtual FolderDefs GetFolderDefsFromInput(Context.ViewInput input)
		{
			var folderDefs = new FolderDefsClass();
			if (input == null || string.IsNullOrWhiteSpace(input.FolderDefs))
				return folderDefs;

			try
			{
				var parsedFolderDefs = JArray.Parse(input.FolderDefs);
				// When Environment is 2, the array is reversed before the loop so that the front
				// insertion below cancels it out. For any other value, the list comes out
				// reversed.
				if (input.Environment == 2)
					parsedFolderDefs = new JArray(parsedFolderDefs.Reverse());

                foreach (JToken folderDefToken in parsedFolderDefs)
				{
					// Entries that are not JSON objects, such as numbers or nested arrays, are
					// skipped without any finding.
					if (!(folderDefToken is JObject folderDefJson))
						continue;

					FolderDef folderDef = null;
					// A missing "type" or "data" path throws here. The catch below then returns
					// whatever folders were added before the bad entry, so a partial list is
					// possible.
					switch (folderDefJson["type"].Value<int>())
					{
						// View Folder
						case 2:
							folderDef = new FolderDefClass();
							folderDef.SetView(
								folderDefJson["data"]["view_folder"]["view_id"].Value<int>());
							break;

						// Property Folder
						case 3:
							// Property folders are kept only when the typed value is a JObject
							// whose "type" is 9. Any other entry leaves folderDef null and is
							// dropped below.
							if (folderDefJson["data"]["property_folder"]["typed_value"] is JObject typedValueJson
								&& (int)MFDataType.MFDatatypeLookup == typedValueJson["type"].Value<int>())
							{
								var typedValue = new TypedValue();

								// Only the internal item id is read. The lookup's object type is
								// not taken from the JSON.
								typedValue.SetValue(MFDataType.MFDatatypeLookup,
									typedValueJson["data"]["lookup"]["item_info"]["obj_id"]["item_id"]["internal_id"].Value<int>());

								folderDef = new FolderDefClass();
								folderDef.SetPropertyFolder(typedValue);
							}
							break;
					}

					if (null != folderDef)
						folderDefs.Add(0, folderDef);
				}
			}
			catch (Exception ex)
			{
                // Parse errors are logged at Debug level only. The caller still gets a FolderDefs,
                // possibly empty or partial, and never an exception.
                Logger?.Debug(ex, $"Unable to parse folderdefs from: {input}.");
			}
			return folderDefs;
		}

		[JsonVaultExtensionMethod("MFiles.Evsavik.UIX.GetContextFromPath",
			RequiredVaultAccess = MFVaultAccess.MFVaultAccessNone)]
		// ReSharper disable once UnusedMember.Local
		private List<Context> GetContextFromPath(Vault vault, Context.ViewInput input)
		{
			var contexts = new List<Context>();
			if (input == null 
                || string.IsNullOrWhiteSpace(input.FolderDefs))
				return contexts;

			// This input has already passed the null and blank check above. If parsing fails, an
			// empty or partial FolderDefs is still sent to the vault query.
			var folderDefs = GetFolderDefsFromInput(input);

			try
			{
                var propertyValues = vault.ViewOperations.GetPropertyValuesOfFolder(folderDefs, input.ObjectType);
				if (null != propertyValues)
				{
					// Only lookup and multi-select lookup values produce contexts. Values of every
					// other data type, and unset values, are ignored.
					foreach (PropertyValue propertyValue in propertyValues.Cast<PropertyValue>())
					{
						// A null Value is treated as uninitialized, so it never reaches the lookup
						// branch.
						var datatype = propertyValue.Value?.DataType ?? MFDataType.MFDatatypeUninitialized;
                        if (datatype == MFDataType.MFDatatypeLookup
                            || datatype == MFDataType.MFDatatypeMultiSelectLookup)
                        {
                            IEnumerable<Lookup> lookups = propertyValue.Value?.GetValueAsLookups()?.Cast<Lookup>();
                            foreach (Lookup lookup in lookups)
                            {
                                // Each lookup becomes one Context, so a multi-select value with
                                // three items adds three entries. Duplicates across properties are
                                // kept.
                                contexts.Add(new Context
                                {
                                    ObjectType = lookup.ObjectType,
                                    ID = lookup.Item
                                });
                            }
                        }
					}
				}
			}
			catch (Exception ex)
			 {
                // Any vault or COM failure is logged, and the contexts collected so far are still
                // returned.
                Logger?.Warn(ex, $"Could not retrieve property values from data {input.FolderDefs}.");
			}

			return contexts;
		}

        /// <summary>
        /// Installs the UIX applications and initializes the application.
        /// </summary>
        protected override void InitializeApplication(Vault vault)
        {
            try
            {
                string fileName = "evsavik.uix.mfappx";
                // The relative file name resolves against the process working directory.
                if (File.Exists(fileName))
                {
                    vault.CustomApplicationManagementOperations
                        .InstallCustomApplication(fileName);
                }
                else
                {
                    Logger?.Error($"Could not install UIX application as {fileName} does not exist");
                }
            }
            catch (Exception ex)
            {
                // An "already exists" error, which is expected when the application is installed
                // again on a restart, is not logged. Every other failure is logged, and
                // initialization continues.
                if (!MFUtils.IsMFilesAlreadyExistsError(ex))
                {
                    Logger?.Error(ex, $"Could not install UIX application; evsavik commands will not be available.");
                }
            }

            // The second package is installed on its own, so a failure in the first does not
            // prevent it.
            try
            {
                string fileName = "evsavik.new.uix.mfappx";
                if (File.Exists(fileName))
                {
                    vault.CustomApplicationManagementOperations
                        .InstallCustomApplication(fileName);
                }
                else
                {
                    Logger?.Error($"Could not install UIX application as {fileName} does not exist");
                }
            }
            catch (Exception ex)
            {
                if (!MFUtils.IsMFilesAlreadyExistsError(ex))
                {
                    Logger?.Error(ex, $"Could not install UIX application; evsavik commands will not be available.");
                }
            }

            // The base initialization runs only after both install attempts, whatever their
            // outcome.
            base.InitializeApplication(vault);
        }

        /// <summary>
        /// Starts the application and creates the status dashboard renderer.
        /// </summary>
        protected override void StartApplication()
        {
            base.StartApplication();

            // The renderer is created only after the base start. Until then the status dashboard
            // yields nothing.
            StatusDashboardContentRenderer = GetStatusDashboardContentRenderer();
        }

		public VaultApplication()
		{
			// Using |= adds TLS 1.2 to the protocols that are already enabled instead of replacing
			// them. This setting is process-wide.
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
			DashboardLogo = SvgLogoSource.FromXmlString(Resources.Icons.Logo);
		}

		/// <summary>
		/// Creates a new http client.
		/// </summary>
		protected HttpClient CreateHttpClient()
			=> new HttpClient();

		/// <summary>
		/// Access to current configuration. For internal use only.
		/// </summary>
		// ReSharper disable once MemberCanBePrivate.Global
		protected internal new Configuration Configuration => base.Configuration;

    }
}
