namespace NorteTo.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Skull Rev5\r\nDMX Address,8\r\nLED,15,2,254,107,189\r\nPower,0,1,100\r\nServo,1,2,1,1500,1000,128,Jaw\r\nServo,2,2,3,1490,904,128,Nod\r\nServo,3,2,5,2500,500,128,Pan\r\nServo,4,2,7,2000,1150,128,Eye U/D\r\nServo,5,2,9,1756,998,128,Eye L/R\r\nServo,6,2,11,1672,884,128,Tilt\r\nServo,7,2,13,2200,800,128,Torso\r\nServo,8,2,15,2200,800,128,Channel H\r\nServo,9,2,100,2500,500,128,Channel I\r\nServo,10,2,100,2500,500,128,Channel J\r\nServo,11,2,100,2500,500,128,Channel K\r\nServo,12,2,100,1804,1364,128,Channel L\r\nServo,13,2,100,2500,500,128,Channel M\r\nServo,14,2,100,2500,500,128,Channel N\r\nServo,15,2,100,2500,500,128,Channel O\r\nServo,16,2,30,2500,500,128,Channel P")]
        public string Setting {
            get {
                return ((string)(this["Setting"]));
            }
            set {
                this["Setting"] = value;
            }
        }
    }
}
