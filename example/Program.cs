// Example host: plays the document-vault server's part for the vault application, on a stand-in vault read from JSON.
using MFiles.VAF.Common;
using MFiles.VAF.Configuration.AdminConfigurations;
using MFiles.VAF.Configuration.Domain.Dashboards;
using MFilesAPI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using talrerel;

namespace example
{
	internal static class Program
	{
		private const string Usage = "usage: example.exe --vault VAULT.json [--config CONFIG.json] dashboard | validate | options | call NAME INPUT-JSON";

		/// <summary>
		/// Parses the arguments, runs one command and returns 0 after the command ran or 2 for a
		/// usage error, with the usage text on standard error.
		/// </summary>
		private static int Main(string[] args)
		{
			string vaultPath = null, configPath = null;
			var command = new List<string>();
			// Flags may stand anywhere and a repeated flag keeps its last value; a flag with no
			// value after it ends up in the command list, so "--vault a.json call F {}" gives the
			// command [call, F, {}].
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--vault" && i + 1 < args.Length)
					vaultPath = args[++i];
				else if (args[i] == "--config" && i + 1 < args.Length)
					configPath = args[++i];
				else
					command.Add(args[i]);
			}
			if (vaultPath == null || command.Count == 0)
			{
				Console.Error.WriteLine(Usage);
				return 2;
			}

			// Start the application as the server does, then save the given configuration as the admin's editor does.
			var vault = JsonConvert.DeserializeObject<Vault>(File.ReadAllText(vaultPath));
			var application = new VaultApplication();
			application.StartOperations(vault);
			// Progress goes to standard error so that standard output carries only the command's
			// result.
			Console.Error.WriteLine($"Applications in the vault: {string.Join(", ", vault.Applications)}");
			// This must follow StartOperations, because SaveConfiguration stores the configuration
			// in the vault that the start set.
			if (configPath != null)
				application.SaveConfiguration(File.ReadAllText(configPath));

			var context = new ConfigurationRequestContext { Vault = vault };
			switch (command[0])
			{
				case "dashboard":
					Console.WriteLine("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"/><title>Status</title></head><body>");
					// Null content is written as an empty line, since ToXmlString returns "" for
					// it.
					foreach (var content in application.GetStatusDashboardRootItems(context))
						Console.WriteLine(DashboardHelper.ToXmlString(content, true));
					Console.WriteLine("</body></html>");
					return 0;
				case "validate":
					foreach (var finding in application.GetConfigurationValidator().ValidateConfiguration())
						Console.WriteLine($"{finding.Type}\t{finding.Description}");
					return 0;
				case "options":
					foreach (var option in new ValidObjectTypes<VaultApplication>().GetOptions(context))
						Console.WriteLine($"{option.Label}\t{option.Value}");
					return 0;
				// Only "call" with exactly a name and an input matches; any other count falls
				// through to the usage text and exit code 2.
				case "call" when command.Count == 3:
					Console.WriteLine(application.RunExtensionMethod(command[1], new EventHandlerEnvironment { Vault = vault, Input = command[2] }));
					return 0;
			}
			Console.Error.WriteLine(Usage);
			return 2;
		}
	}
}
