/*
 * Tests the two client-callable extension methods, reached by name through Host.Call with JSON
 * input, together with the address normalisation of Configuration. GetContextFromPath receives
 * serialized folder definitions and is run against a vault holding a single view, whose filter
 * values and grouping level supply the lookups expected back. CallGetContextFromPath builds the
 * input, and StartOnViewVault starts a fresh application on that vault for every call.
 */
using MFilesAPI;
using Newtonsoft.Json;
using System.Collections.Generic;
using Xunit;

namespace talrerel.Tests
{
	public class ClientCallTests
	{
		private const string GetConfiguration = "MFiles.Evsavik.UIX.GetConfiguration";
		private const string GetContextFromPath = "MFiles.Evsavik.UIX.GetContextFromPath";

		/// <summary>
		/// ViewFolder refers to view 201, the one StartOnViewVault creates; CustomerFolder is a
		/// property folder whose lookup names item 7.
		/// </summary>
		private const string ViewFolder = "{'type':2,'data':{'view_folder':{'view_id':201}}}";
		private const string CustomerFolder = "{'type':3,'data':{'property_folder':{'typed_value':{'type':9,'data':{'lookup':{'item_info':{'obj_id':{'item_id':{'internal_id':7}}}}}}}}}";

		[Fact]
		public void GetConfigurationGivesTheStatusAndTheNormalisedSettings()
		{
			// The address ends in two slashes and the label is a single space; the expected output
			// has the slashes trimmed and the blank label replaced by the default text.
			var application = Host.Start("{'Enabled':true,'EvsavikAddress':'https://evsavik.example.com//','EvsavikButtonLabel':' ','EvsavikPublicToken':'t'}");

			string output = Host.Call(application, GetConfiguration, "{\"ClientType\":1}");

			Assert.Equal("{\"IntegrationStatus\":3,\"EvsavikAddress\":\"https://evsavik.example.com\",\"EvsavikButtonLabel\":\"Go to M-Files Evsavik\",\"EvsavikPublicToken\":\"t\"}", output);
		}

		/// <summary>
		/// A null, blank or scheme-less address falls back to the default; a full address keeps its
		/// path and loses only the trailing slash.
		/// </summary>
		[Theory]
		[InlineData(null, "https://app.dortarix.com")]
		[InlineData(" ", "https://app.dortarix.com")]
		[InlineData("evsavik.example.com", "https://app.dortarix.com")]
		[InlineData("http://evsavik.example.com/path/", "http://evsavik.example.com/path")]
		public void TheAddressFallsBackToTheDefaultAndLosesTrailingSlashes(string address, string expected)
		{
			Assert.Equal(expected, new Configuration { EvsavikAddress = address }.GetEvsavikAddress());
		}

		[Fact]
		public void GetContextFromPathGivesTheLookupsOfTheFolder()
		{
			// The view filters on two customers and a text; its first grouping level is customers.
			string output = CallGetContextFromPath(2, ViewFolder, CustomerFolder);

			// Items 4 and 5 come from the view's multi-select lookup filter, and 7 from the
			// customer folder under the grouping level's object type 102; the text filter adds no
			// entry.
			Assert.Equal("[{\"ObjectType\":102,\"ID\":4},{\"ObjectType\":102,\"ID\":5},{\"ObjectType\":102,\"ID\":7}]", output);
		}

		/// <summary>
		/// In environment 1 the folders are given last first and still give the same result as
		/// environment 2 in forward order. Entries that are a number, an array, a non-property
		/// folder, a property folder with a non-lookup value, or a property folder with empty data
		/// add nothing.
		/// </summary>
		[Theory]
		[InlineData(1, CustomerFolder, ViewFolder)]
		[InlineData(2, ViewFolder, "5", "[1]", "{'type':1}", "{'type':3,'data':{'property_folder':{'typed_value':{'type':1}}}}", CustomerFolder)]
		[InlineData(1, CustomerFolder, ViewFolder, "{'type':3,'data':{}}")]
		public void OtherEnvironmentsReverseThePathAndEntriesThatAreNoFolderAreSkipped(int environment, params string[] folders)
		{
			Assert.Equal("[{\"ObjectType\":102,\"ID\":4},{\"ObjectType\":102,\"ID\":5},{\"ObjectType\":102,\"ID\":7}]",
				CallGetContextFromPath(environment, folders));
		}

		[Theory]
		[InlineData(" ")]
		[InlineData("not json")]
		[InlineData("[" + ViewFolder + "," + CustomerFolder + "]")]
		public void ABlankUnparsableOrRefusedPathGivesNoContexts(string folderDefs)
		{
			// Environment 1 reverses the last path, so that it starts with a property folder.
			string input = JsonConvert.SerializeObject(new { Environment = 1, ObjectType = 0, FolderDefs = folderDefs });

			// Each case expects an empty array rather than an error from the call.
			Assert.Equal("[]", Host.Call(StartOnViewVault(), GetContextFromPath, input));
		}

		private static string CallGetContextFromPath(int environment, params string[] folders)
		{
			// FolderDefs is itself a JSON string inside the serialized input, so the folder texts
			// are first joined into an array literal.
			string input = JsonConvert.SerializeObject(new { Environment = environment, ObjectType = 0, FolderDefs = $"[{string.Join(",", folders)}]" });
			return Host.Call(StartOnViewVault(), GetContextFromPath, input);
		}

		private static VaultApplication StartOnViewVault()
		{
			var view = new View { ID = 201 };
			// Filter on property 1100 holding lookups 4 and 5 of object type 102, the first two
			// entries of the expected output.
			view.FilterValues.Add(Value(1100, MFDataType.MFDatatypeMultiSelectLookup, new Lookups { new Lookup { ObjectType = 102, Item = 4 }, new Lookup { ObjectType = 102, Item = 5 } }));
			view.FilterValues.Add(Value(1101, MFDataType.MFDatatypeText, "Open"));
			// The grouping level names object type 102, which is the type reported for item 7.
			view.Levels.Add(new ViewGroupingLevel { PropertyDef = 1102, ObjectType = 102 });
			var vault = new Vault { Views = new List<View> { view } };
			// Passing the view vault makes Host.Start store the configuration on it rather than on
			// a new vault.
			return Host.Start("{'Enabled':true}", vault);
		}

		/// <summary>
		/// Wraps a value in a TypedValue set through SetValue with the given data type, then
		/// attaches it to the property definition.
		/// </summary>
		private static PropertyValue Value(int propertyDef, MFDataType dataType, object value)
		{
			var typedValue = new TypedValue();
			typedValue.SetValue(dataType, value);
			return new PropertyValue { PropertyDef = propertyDef, Value = typedValue };
		}
	}
}
