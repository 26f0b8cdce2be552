#pragma warning disable 1591

namespace talrerel.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Configuration {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Configuration() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("talrerel.Resources.Configuration", typeof(Configuration).Assembly);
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
        
        internal static string ApiKey_HelpText {
            get {
                return ResourceManager.GetString("ApiKey_HelpText", resourceCulture);
            }
        }
        
        internal static string ApiKey_Label {
            get {
                return ResourceManager.GetString("ApiKey_Label", resourceCulture);
            }
        }
        
        internal static string CategoryValueList_HelpText {
            get {
                return ResourceManager.GetString("CategoryValueList_HelpText", resourceCulture);
            }
        }
        
        internal static string CategoryValueList_Label {
            get {
                return ResourceManager.GetString("CategoryValueList_Label", resourceCulture);
            }
        }
        
        internal static string CommandConfiguration_HelpText {
            get {
                return ResourceManager.GetString("CommandConfiguration_HelpText", resourceCulture);
            }
        }
        
        internal static string CommandConfiguration_Label {
            get {
                return ResourceManager.GetString("CommandConfiguration_Label", resourceCulture);
            }
        }
        
        internal static string CommandText_HelpText {
            get {
                return ResourceManager.GetString("CommandText_HelpText", resourceCulture);
            }
        }
        
        internal static string CommandText_Label {
            get {
                return ResourceManager.GetString("CommandText_Label", resourceCulture);
            }
        }
        
        internal static string CommandVisibilityUserGroups_HelpText {
            get {
                return ResourceManager.GetString("CommandVisibilityUserGroups_HelpText", resourceCulture);
            }
        }
        
        internal static string CommandVisibilityUserGroups_Label {
            get {
                return ResourceManager.GetString("CommandVisibilityUserGroups_Label", resourceCulture);
            }
        }
        
        internal static string DescriptionProperty_HelpText {
            get {
                return ResourceManager.GetString("DescriptionProperty_HelpText", resourceCulture);
            }
        }
        
        internal static string DescriptionProperty_Label {
            get {
                return ResourceManager.GetString("DescriptionProperty_Label", resourceCulture);
            }
        }
        
        internal static string Enabled_HelpText {
            get {
                return ResourceManager.GetString("Enabled_HelpText", resourceCulture);
            }
        }
        
        internal static string Enabled_Label {
            get {
                return ResourceManager.GetString("Enabled_Label", resourceCulture);
            }
        }

        internal static string EnableEvsavikDocumentObjectType_HelpText {
            get {
                return ResourceManager.GetString("EnableEvsavikDocumentObjectType_HelpText", resourceCulture);
            }
        }
        
        internal static string EnableEvsavikDocumentObjectType_Label {
            get {
                return ResourceManager.GetString("EnableEvsavikDocumentObjectType_Label", resourceCulture);
            }
        }
        
        internal static string Frequency_HelpText {
            get {
                return ResourceManager.GetString("Frequency_HelpText", resourceCulture);
            }
        }
        
        internal static string Frequency_Label {
            get {
                return ResourceManager.GetString("Frequency_Label", resourceCulture);
            }
        }
        
        internal static string IntegrationType_HelpText {
            get {
                return ResourceManager.GetString("IntegrationType_HelpText", resourceCulture);
            }
        }
        
        internal static string IntegrationType_Label {
            get {
                return ResourceManager.GetString("IntegrationType_Label", resourceCulture);
            }
        }
        
        internal static string EvsavikAddress_HelpText {
            get {
                return ResourceManager.GetString("EvsavikAddress_HelpText", resourceCulture);
            }
        }
        
        internal static string EvsavikAddress_Label {
            get {
                return ResourceManager.GetString("EvsavikAddress_Label", resourceCulture);
            }
        }
        
        internal static string EvsavikButtonLabel_HelpText {
            get {
                return ResourceManager.GetString("EvsavikButtonLabel_HelpText", resourceCulture);
            }
        }
        
        internal static string EvsavikButtonLabel_Label {
            get {
                return ResourceManager.GetString("EvsavikButtonLabel_Label", resourceCulture);
            }
        }
        
        internal static string EvsavikDocumentObjectType_HelpText {
            get {
                return ResourceManager.GetString("EvsavikDocumentObjectType_HelpText", resourceCulture);
            }
        }
        
        internal static string EvsavikDocumentObjectType_Label {
            get {
                return ResourceManager.GetString("EvsavikDocumentObjectType_Label", resourceCulture);
            }
        }
        
        internal static string EvsavikPublicToken_HelpText {
            get {
                return ResourceManager.GetString("EvsavikPublicToken_HelpText", resourceCulture);
            }
        }
        
        internal static string EvsavikPublicToken_Label {
            get {
                return ResourceManager.GetString("EvsavikPublicToken_Label", resourceCulture);
            }
        }
        
        internal static string EvsavikTemplateObjectType_HelpText {
            get {
                return ResourceManager.GetString("EvsavikTemplateObjectType_HelpText", resourceCulture);
            }
        }
        
        internal static string EvsavikTemplateObjectType_Label {
            get {
                return ResourceManager.GetString("EvsavikTemplateObjectType_Label", resourceCulture);
            }
        }
        
        internal static string ShowCommands_HelpText {
            get {
                return ResourceManager.GetString("ShowCommands_HelpText", resourceCulture);
            }
        }
        
        internal static string ShowCommands_Label {
            get {
                return ResourceManager.GetString("ShowCommands_Label", resourceCulture);
            }
        }
        
        internal static string ShowStatisticsOnDashboard_HelpText {
            get {
                return ResourceManager.GetString("ShowStatisticsOnDashboard_HelpText", resourceCulture);
            }
        }
        
        internal static string ShowStatisticsOnDashboard_Label {
            get {
                return ResourceManager.GetString("ShowStatisticsOnDashboard_Label", resourceCulture);
            }
        }
        
        internal static string SynchroniseTemplates_HelpText {
            get {
                return ResourceManager.GetString("SynchroniseTemplates_HelpText", resourceCulture);
            }
        }
        
        internal static string SynchroniseTemplates_Label {
            get {
                return ResourceManager.GetString("SynchroniseTemplates_Label", resourceCulture);
            }
        }
        
        internal static string TagValueList_HelpText {
            get {
                return ResourceManager.GetString("TagValueList_HelpText", resourceCulture);
            }
        }
        
        internal static string TagValueList_Label {
            get {
                return ResourceManager.GetString("TagValueList_Label", resourceCulture);
            }
        }
        
        internal static string TemplateGuidProperty_HelpText {
            get {
                return ResourceManager.GetString("TemplateGuidProperty_HelpText", resourceCulture);
            }
        }
        
        internal static string TemplateGuidProperty_Label {
            get {
                return ResourceManager.GetString("TemplateGuidProperty_Label", resourceCulture);
            }
        }
        
        internal static string TemplateSynchronisation_HelpText {
            get {
                return ResourceManager.GetString("TemplateSynchronisation_HelpText", resourceCulture);
            }
        }
        
        internal static string TemplateSynchronisation_Label {
            get {
                return ResourceManager.GetString("TemplateSynchronisation_Label", resourceCulture);
            }
        }
        
        internal static string UrlProperty_HelpText {
            get {
                return ResourceManager.GetString("UrlProperty_HelpText", resourceCulture);
            }
        }
        
        internal static string UrlProperty_Label {
            get {
                return ResourceManager.GetString("UrlProperty_Label", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
