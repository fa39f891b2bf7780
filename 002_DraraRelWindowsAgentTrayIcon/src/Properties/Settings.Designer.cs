namespace DraraRel.WindowsAgent.TrayIcon.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.11.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 120, 212")]
        public global::System.Drawing.Color ButtonEnabledBackColor {
            get {
                return ((global::System.Drawing.Color)(this["ButtonEnabledBackColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("243, 242, 241")]
        public global::System.Drawing.Color ButtonDisabledBackColor {
            get {
                return ((global::System.Drawing.Color)(this["ButtonDisabledBackColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color ButtonEnabledForeColor {
            get {
                return ((global::System.Drawing.Color)(this["ButtonEnabledForeColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("161, 159, 157")]
        public global::System.Drawing.Color ButtonDisabledForeColor {
            get {
                return ((global::System.Drawing.Color)(this["ButtonDisabledForeColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("197, 5, 0")]
        public global::System.Drawing.Color ErrorMessageForeColor {
            get {
                return ((global::System.Drawing.Color)(this["ErrorMessageForeColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ControlDarkDark")]
        public global::System.Drawing.Color MessageForeColor {
            get {
                return ((global::System.Drawing.Color)(this["MessageForeColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32, 31, 30")]
        public global::System.Drawing.Color CancelButtonForeColor {
            get {
                return ((global::System.Drawing.Color)(this["CancelButtonForeColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("138, 136, 134")]
        public global::System.Drawing.Color CancelButtonBorderColor {
            get {
                return ((global::System.Drawing.Color)(this["CancelButtonBorderColor"]));
            }
        }
    }
}
