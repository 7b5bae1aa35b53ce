/*
 * Holds two application-scoped web service address settings, one named for access and one for
 * test, behind a single shared Default instance. Application scope makes them read-only at run
 * time. When configuration supplies no value, the default in each attribute is used.
 */
namespace MercatorGarvenex.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the one instance so that threads reading settings through Default
        /// share it under a lock.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://access.garvenex.example/fsSeam2-fsSeam2/FSCashRegisterServicesMercator")]
        public string MercatorGarvenex_com_garvenex_access_FSCashRegisterServicesMercator {
            get {
                // The indexer key must match the property name exactly. A mismatch finds no
                // setting.
                return ((string)(this["MercatorGarvenex_com_garvenex_access_FSCashRegisterServicesMercator"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://test.garvenex.example/fsSeam2-fsSeam2/FSCashRegisterServicesMercator")]
        public string MercatorGarvenex_com_garvenex_test_FSCashRegisterServicesMercator {
            get {
                return ((string)(this["MercatorGarvenex_com_garvenex_test_FSCashRegisterServicesMercator"]));
            }
        }
    }
}
