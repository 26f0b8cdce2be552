// Stand-in for the configuration part of the vault application framework: the attributes that describe
// a configuration to the admin's editor, validation findings, option providers and logging.
using MFilesAPI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MFiles.VAF.Configuration
{
	/// <summary>
	/// Names the resources whose texts the <see cref="ResourceConstants.Prefix"/> labels of a class refer to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UsesResourcesAttribute : Attribute
	{
		public UsesResourcesAttribute(Type resourceType) => this.ResourceType = resourceType;

		public Type ResourceType { get; }
	}

	public static class ResourceConstants
	{
		/// <summary>
		/// Starts a label or help text that is the name of a resource rather than the text itself.
		/// </summary>
		public const string Prefix = "$$";
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class SecurityAttribute : Attribute
	{
		public enum UserLevel
		{
			VaultAdmin
		}

		public UserLevel ViewBy { get; set; }

		public UserLevel ChangeBy { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class JsonConfEditorAttribute : Attribute
	{
		public string Label { get; set; }

		public string HelpText { get; set; }

		public bool IsRequired { get; set; }

		public object DefaultValue { get; set; }

		public bool Hidden { get; set; }

		public string ShowWhen { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class MFUserGroupAttribute : Attribute
	{
		public bool AllowEmpty { get; set; }
	}

	/// <summary>
	/// Refers to a vault element by its ID, GUID or alias.
	/// </summary>
	public class MFIdentifier
	{
	}

	public enum ValidationFindingType
	{
		Error,
		Exception,
		Warning,
		Hint,
		Success,
		SchemaError,
		Information,
		Hidden
	}

	public class ValidationFinding
	{
		public ValidationFinding(ValidationFindingType type, string reference, string description)
			: this(type, null, reference, null, description)
		{
		}

		public ValidationFinding(ValidationFindingType type, string source, string reference, string category, string description, object data = null)
		{
			this.Type = type;
			this.Description = description;
		}

		public ValidationFindingType Type { get; }

		public string Description { get; }
	}
}

namespace MFiles.VAF.Configuration.AdminConfigurations
{
	public interface IConfigurationRequestContext
	{
		Vault Vault { get; }
	}

	/// <summary>
	/// A request of the admin's configuration editor, as the server hands it in.
	/// </summary>
	public class ConfigurationRequestContext : IConfigurationRequestContext
	{
		public Vault Vault { get; set; }
	}
}

namespace MFiles.VAF.Configuration.JsonEditor
{
	using MFiles.VAF.Configuration.AdminConfigurations;

	public class ValueOption
	{
		public string Label { get; set; }

		public object Value { get; set; }
	}

	/// <summary>
	/// Lists the values that the configuration editor offers for a setting.
	/// </summary>
	public interface IStableValueOptionsProvider
	{
		IEnumerable<ValueOption> GetOptions(IConfigurationRequestContext context);
	}
}

namespace MFiles.VAF.Configuration.JsonAdaptor
{
	/// <summary>
	/// Reads a configuration from its JSON.
	/// </summary>
	public static class ConfigurationJson
	{
		/// <summary>
		/// The configuration in <paramref name="json"/>; its defaults where the text is blank.
		/// </summary>
		public static T Read<T>(string json) where T : new()
			=> string.IsNullOrWhiteSpace(json) ? new T() : JsonConvert.DeserializeObject<T>(json);
	}
}

namespace MFiles.VAF.Configuration.Logging
{
	public interface ILogger
	{
		void Trace(string message);
		void Trace(Exception exception, string message);
		void Debug(string message);
		void Debug(Exception exception, string message);
		void Warn(string message);
		void Warn(Exception exception, string message);
		void Error(string message);
		void Error(Exception exception, string message);
	}

	/// <summary>
	/// Writes log entries to standard error and records them for the logging dashboard.
	/// </summary>
	public static class LogManager
	{
		private static readonly List<string> entries = new List<string>();

		/// <summary>
		/// The entries logged so far.
		/// </summary>
		internal static IReadOnlyList<string> Entries
		{
			get
			{
				lock (entries)
					return entries.ToArray();
			}
		}

		public static ILogger GetLogger(Type type) => new Logger(type);

		private class Logger : ILogger
		{
			private readonly Type type;

			public Logger(Type type) => this.type = type;

			public void Trace(string message) => this.Log("TRACE", null, message);
			public void Trace(Exception exception, string message) => this.Log("TRACE", exception, message);
			public void Debug(string message) => this.Log("DEBUG", null, message);
			public void Debug(Exception exception, string message) => this.Log("DEBUG", exception, message);
			public void Warn(string message) => this.Log("WARN", null, message);
			public void Warn(Exception exception, string message) => this.Log("WARN", exception, message);
			public void Error(string message) => this.Log("ERROR", null, message);
			public void Error(Exception exception, string message) => this.Log("ERROR", exception, message);

			private void Log(string level, Exception exception, string message)
			{
				string entry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {this.type.FullName}: {message}"
					+ (exception == null ? "" : $" ({exception.GetType().Name}: {exception.Message})");
				lock (entries)
					entries.Add(entry);
				Console.Error.WriteLine(entry);
			}
		}
	}
}
