// Stand-in for the document-vault server's COM API: a vault held in memory (object types, views,
// installed applications and the stored configuration), with only the members the application calls.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MFilesAPI
{
	public enum MFDataType
	{
		MFDatatypeUninitialized = 0,
		MFDatatypeText = 1,
		MFDatatypeLookup = 9,
		MFDatatypeMultiSelectLookup = 10
	}

	public enum MFVaultAccess
	{
		MFVaultAccessNone = 0
	}

	/// <summary>
	/// Object types that the server defines itself.
	/// </summary>
	public enum MFBuiltInObjectType
	{
		MFBuiltInObjectTypeDocument = 0,
		MFBuiltInObjectTypeDocumentCollection = 9,
		MFBuiltInObjectTypeAssignment = 10
	}

	public interface IVault
	{
		ObjectTypeOperations ObjectTypeOperations { get; }
		ViewOperations ViewOperations { get; }
		CustomApplicationManagementOperations CustomApplicationManagementOperations { get; }
	}

	/// <summary>
	/// A vault held in memory; read from JSON by the host.
	/// </summary>
	public class Vault : IVault
	{
		public List<ObjType> ObjectTypes { get; set; } = new List<ObjType>();

		public List<View> Views { get; set; } = new List<View>();

		/// <summary>
		/// Names of the installed applications.
		/// </summary>
		public List<string> Applications { get; set; } = new List<string>();

		/// <summary>
		/// The configuration of the vault application, as its configuration editor saved it.
		/// </summary>
		public JObject StoredConfiguration { get; set; }

		public ObjectTypeOperations ObjectTypeOperations => new ObjectTypeOperations(this);

		public ViewOperations ViewOperations => new ViewOperations(this);

		public CustomApplicationManagementOperations CustomApplicationManagementOperations
			=> new CustomApplicationManagementOperations(this);
	}

	public class ObjType
	{
		public int ID { get; set; }

		public string NameSingular { get; set; }

		public string GUID { get; set; }

		public bool External { get; set; }
	}

	public class ObjTypeAdmin
	{
		public ObjType ObjectType { get; set; }
	}

	public class ObjTypesAdmin : List<ObjTypeAdmin>
	{
	}

	public class ObjectTypeOperations
	{
		private readonly Vault vault;

		internal ObjectTypeOperations(Vault vault) => this.vault = vault;

		public ObjTypesAdmin GetObjectTypesAdmin()
		{
			var objectTypes = new ObjTypesAdmin();
			objectTypes.AddRange(this.vault.ObjectTypes.Select(t => new ObjTypeAdmin { ObjectType = t }));
			return objectTypes;
		}
	}

	public class CustomApplicationManagementOperations
	{
		/// <summary>
		/// The error code of a <see cref="COMException"/> for an application that is already installed.
		/// </summary>
		internal const int AlreadyExists = unchecked((int)0x800400B7);

		private readonly Vault vault;

		internal CustomApplicationManagementOperations(Vault vault) => this.vault = vault;

		/// <summary>
		/// Installs the application package at <paramref name="path"/>, named by its file name.
		/// </summary>
		public void InstallCustomApplication(string path)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException("The application package does not exist.", path);
			string name = Path.GetFileNameWithoutExtension(path);
			if (this.vault.Applications.Contains(name))
				throw new COMException($"The application {name} already exists.", AlreadyExists);
			this.vault.Applications.Add(name);
		}
	}

	/// <summary>
	/// A view: the values it filters on, and per grouping level the property and the object type of its values.
	/// </summary>
	public class View
	{
		public int ID { get; set; }

		public List<PropertyValue> FilterValues { get; set; } = new List<PropertyValue>();

		public List<ViewGroupingLevel> Levels { get; set; } = new List<ViewGroupingLevel>();
	}

	public class ViewGroupingLevel
	{
		public int PropertyDef { get; set; }

		public int ObjectType { get; set; }
	}

	public class ViewOperations
	{
		private readonly Vault vault;

		internal ViewOperations(Vault vault) => this.vault = vault;

		/// <summary>
		/// Computes the property values that an object created in the folder at <paramref name="folderDefs"/> gets:
		/// a view folder adds its filter values, each property folder after it the lookup on the view's next grouping level.
		/// </summary>
		public PropertyValues GetPropertyValuesOfFolder(FolderDefs folderDefs, int objectType)
		{
			var propertyValues = new PropertyValues();
			View view = null;
			int level = 0;
			foreach (FolderDef folderDef in folderDefs)
			{
				if (folderDef.PropertyFolder == null)
				{
					view = this.vault.Views.FirstOrDefault(v => v.ID == folderDef.View)
						?? throw new COMException($"The view {folderDef.View} does not exist.");
					level = 0;
					propertyValues.AddRange(view.FilterValues);
					continue;
				}
				if (view == null || level >= view.Levels.Count)
					throw new COMException("The property folder is not on a grouping level of a view.");

				var grouping = view.Levels[level++];
				var value = new TypedValue();
				value.SetValue(MFDataType.MFDatatypeLookup, new Lookup
				{
					ObjectType = grouping.ObjectType,
					Item = folderDef.PropertyFolder.GetValueAsLookups()[0].Item
				});
				propertyValues.Add(new PropertyValue { PropertyDef = grouping.PropertyDef, Value = value });
			}
			return propertyValues;
		}
	}

	public class FolderDef
	{
		/// <summary>
		/// The view of a view folder.
		/// </summary>
		public int View { get; private set; }

		/// <summary>
		/// The value of a property folder; null for a view folder.
		/// </summary>
		public TypedValue PropertyFolder { get; private set; }

		public void SetView(int view) => this.View = view;

		public void SetPropertyFolder(TypedValue value) => this.PropertyFolder = value;
	}

	public class FolderDefClass : FolderDef
	{
	}

	public class FolderDefs : List<FolderDef>
	{
		/// <summary>
		/// Inserts <paramref name="folderDef"/> at <paramref name="index"/>; 0 is the front.
		/// </summary>
		public void Add(int index, FolderDef folderDef) => this.Insert(index, folderDef);
	}

	public class FolderDefsClass : FolderDefs
	{
	}

	public class Lookup
	{
		public int ObjectType { get; set; }

		public int Item { get; set; }
	}

	public class Lookups : List<Lookup>
	{
	}

	public class TypedValue
	{
		public MFDataType DataType { get; set; }

		/// <summary>
		/// The value of a type other than a lookup.
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// The items of a lookup or multi-select lookup value.
		/// </summary>
		public Lookups Lookups { get; set; }

		/// <summary>
		/// Sets the value; a lookup takes a <see cref="Lookup"/>, <see cref="Lookups"/> or an item ID.
		/// </summary>
		public void SetValue(MFDataType dataType, object value)
		{
			this.DataType = dataType;
			this.Value = value;
			this.Lookups = value as Lookups
				?? (value is Lookup lookup ? new Lookups { lookup }
				: value is int item ? new Lookups { new Lookup { Item = item } } : null);
		}

		public Lookups GetValueAsLookups()
		{
			if (this.DataType != MFDataType.MFDatatypeLookup && this.DataType != MFDataType.MFDatatypeMultiSelectLookup)
				throw new COMException($"A value of type {this.DataType} is not a lookup.");
			return this.Lookups ?? new Lookups();
		}
	}

	public class PropertyValue
	{
		public int PropertyDef { get; set; }

		public TypedValue Value { get; set; }
	}

	public class PropertyValues : List<PropertyValue>
	{
	}
}
