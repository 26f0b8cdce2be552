#pragma warning disable 1591

namespace talrerel.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Dashboard {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Dashboard() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("talrerel.Resources.Dashboard", typeof(Dashboard).Assembly);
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
        
        internal static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        internal static string Active_Description {
            get {
                return ResourceManager.GetString("Active_Description", resourceCulture);
            }
        }
        
        internal static string Active_Title {
            get {
                return ResourceManager.GetString("Active_Title", resourceCulture);
            }
        }
        
        internal static string Advanced_Description {
            get {
                return ResourceManager.GetString("Advanced_Description", resourceCulture);
            }
        }
        
        internal static string Advanced_Title {
            get {
                return ResourceManager.GetString("Advanced_Title", resourceCulture);
            }
        }
        
        internal static string BarChart_InvalidConfiguration {
            get {
                return ResourceManager.GetString("BarChart_InvalidConfiguration", resourceCulture);
            }
        }
        
        internal static string Common_CommandVisibility {
            get {
                return ResourceManager.GetString("Common_CommandVisibility", resourceCulture);
            }
        }
        
        internal static string Common_ConfigurationStatus {
            get {
                return ResourceManager.GetString("Common_ConfigurationStatus", resourceCulture);
            }
        }
        
        internal static string Common_ValidatorNull {
            get {
                return ResourceManager.GetString("Common_ValidatorNull", resourceCulture);
            }
        }
        
        internal static string DocumentObjectType {
            get {
                return ResourceManager.GetString("DocumentObjectType", resourceCulture);
            }
        }
        
        internal static string Errors_Description {
            get {
                return ResourceManager.GetString("Errors_Description", resourceCulture);
            }
        }
        
        internal static string Errors_Title {
            get {
                return ResourceManager.GetString("Errors_Title", resourceCulture);
            }
        }
        
        internal static string Inactive_Description {
            get {
                return ResourceManager.GetString("Inactive_Description", resourceCulture);
            }
        }
        
        internal static string Inactive_Title {
            get {
                return ResourceManager.GetString("Inactive_Title", resourceCulture);
            }
        }
        
        internal static string Overview_Headers_Instance {
            get {
                return ResourceManager.GetString("Overview_Headers_Instance", resourceCulture);
            }
        }
        
        internal static string Overview_Headers_Status {
            get {
                return ResourceManager.GetString("Overview_Headers_Status", resourceCulture);
            }
        }
        
        internal static string Overview_Title {
            get {
                return ResourceManager.GetString("Overview_Title", resourceCulture);
            }
        }
        
        internal static string SynchroniseTemplates {
            get {
                return ResourceManager.GetString("SynchroniseTemplates", resourceCulture);
            }
        }
        
        internal static string Templates_Commands_Synchronize {
            get {
                return ResourceManager.GetString("Templates_Commands_Synchronize", resourceCulture);
            }
        }
        
        internal static string Templates_Commands_ViewInEvsavik {
            get {
                return ResourceManager.GetString("Templates_Commands_ViewInEvsavik", resourceCulture);
            }
        }
        
        internal static string Templates_Commands_ViewInMFiles {
            get {
                return ResourceManager.GetString("Templates_Commands_ViewInMFiles", resourceCulture);
            }
        }
        
        internal static string Templates_Description_Exception {
            get {
                return ResourceManager.GetString("Templates_Description_Exception", resourceCulture);
            }
        }
        
        internal static string Templates_Description_Exception_Success {
            get {
                return ResourceManager.GetString("Templates_Description_Exception_Success", resourceCulture);
            }
        }
        
        internal static string Templates_Description_LastRun {
            get {
                return ResourceManager.GetString("Templates_Description_LastRun", resourceCulture);
            }
        }
        
        internal static string Templates_Description_NextRun {
            get {
                return ResourceManager.GetString("Templates_Description_NextRun", resourceCulture);
            }
        }
        
        internal static string Templates_Description_NoTemplates {
            get {
                return ResourceManager.GetString("Templates_Description_NoTemplates", resourceCulture);
            }
        }
        
        internal static string Templates_Description_NotScheduled {
            get {
                return ResourceManager.GetString("Templates_Description_NotScheduled", resourceCulture);
            }
        }
        
        internal static string Templates_Description_NotYetRun {
            get {
                return ResourceManager.GetString("Templates_Description_NotYetRun", resourceCulture);
            }
        }
        
        internal static string Templates_Title {
            get {
                return ResourceManager.GetString("Templates_Title", resourceCulture);
            }
        }
        
        internal static string Usage_NoStatisticalData {
            get {
                return ResourceManager.GetString("Usage_NoStatisticalData", resourceCulture);
            }
        }
        
        internal static string Usage_Title {
            get {
                return ResourceManager.GetString("Usage_Title", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
