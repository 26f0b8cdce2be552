#pragma warning disable 1591

namespace talrerel.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Validation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Validation() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("talrerel.Resources.Validation", typeof(Validation).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Configuration_ApiKey_NotSet {
            get {
                return ResourceManager.GetString("Configuration_ApiKey_NotSet", resourceCulture);
            }
        }
        
        internal static string Configuration_ApiKey_Valid {
            get {
                return ResourceManager.GetString("Configuration_ApiKey_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_Category_Valid {
            get {
                return ResourceManager.GetString("Configuration_Category_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_Description_Unresolved {
            get {
                return ResourceManager.GetString("Configuration_Description_Unresolved", resourceCulture);
            }
        }
        
        internal static string Configuration_Description_Valid {
            get {
                return ResourceManager.GetString("Configuration_Description_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_DocumentObjectType_Unresolved {
            get {
                return ResourceManager.GetString("Configuration_DocumentObjectType_Unresolved", resourceCulture);
            }
        }
        
        internal static string Configuration_DocumentObjectType_Valid {
            get {
                return ResourceManager.GetString("Configuration_DocumentObjectType_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_Frequency_Invalid {
            get {
                return ResourceManager.GetString("Configuration_Frequency_Invalid", resourceCulture);
            }
        }
        
        internal static string Configuration_Frequency_Valid {
            get {
                return ResourceManager.GetString("Configuration_Frequency_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikAddress_DoesNotUseHttps {
            get {
                return ResourceManager.GetString("Configuration_EvsavikAddress_DoesNotUseHttps", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikAddress_Invalid {
            get {
                return ResourceManager.GetString("Configuration_EvsavikAddress_Invalid", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikAddress_NotSet {
            get {
                return ResourceManager.GetString("Configuration_EvsavikAddress_NotSet", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikAddress_Valid {
            get {
                return ResourceManager.GetString("Configuration_EvsavikAddress_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikButtonLabel_Invalid {
            get {
                return ResourceManager.GetString("Configuration_EvsavikButtonLabel_Invalid", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikButtonLabel_NotSet {
            get {
                return ResourceManager.GetString("Configuration_EvsavikButtonLabel_NotSet", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikButtonLabel_TooLong {
            get {
                return ResourceManager.GetString("Configuration_EvsavikButtonLabel_TooLong", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikButtonLabel_Valid {
            get {
                return ResourceManager.GetString("Configuration_EvsavikButtonLabel_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikPublicToken_NotSet {
            get {
                return ResourceManager.GetString("Configuration_EvsavikPublicToken_NotSet", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikPublicToken_Set {
            get {
                return ResourceManager.GetString("Configuration_EvsavikPublicToken_Set", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikTemplateObjectType_Unresolved {
            get {
                return ResourceManager.GetString("Configuration_EvsavikTemplateObjectType_Unresolved", resourceCulture);
            }
        }
        
        internal static string Configuration_EvsavikTemplateObjectType_Valid {
            get {
                return ResourceManager.GetString("Configuration_EvsavikTemplateObjectType_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_ObjectType_BuiltIn {
            get {
                return ResourceManager.GetString("Configuration_ObjectType_BuiltIn", resourceCulture);
            }
        }
        
        internal static string Configuration_Tags_Unresolved {
            get {
                return ResourceManager.GetString("Configuration_Tags_Unresolved", resourceCulture);
            }
        }
        
        internal static string Configuration_Tags_Valid {
            get {
                return ResourceManager.GetString("Configuration_Tags_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_TemplateGuid_Unresolved {
            get {
                return ResourceManager.GetString("Configuration_TemplateGuid_Unresolved", resourceCulture);
            }
        }
        
        internal static string Configuration_TemplateGuid_Valid {
            get {
                return ResourceManager.GetString("Configuration_TemplateGuid_Valid", resourceCulture);
            }
        }
        
        internal static string Configuration_URL_Unresolved {
            get {
                return ResourceManager.GetString("Configuration_URL_Unresolved", resourceCulture);
            }
        }
        
        internal static string Configuration_URL_Valid {
            get {
                return ResourceManager.GetString("Configuration_URL_Valid", resourceCulture);
            }
        }

        internal static string Conifguration_Category_Unresolved {
            get {
                return ResourceManager.GetString("Conifguration_Category_Unresolved", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
