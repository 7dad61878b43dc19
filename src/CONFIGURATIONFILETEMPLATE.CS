using System.Xml.Serialization;

namespace BSPEngine
{
    public struct ConfigurationFileTemplate
    {
        public string SourcePath;
        public string TargetFileName;
        public bool ExpandMacros;
        /// <summary>
        /// For example, "IAR Embedded Workbench Debugger Settings (project.dbgdt)"
        /// </summary>
        public string UserFriendlyName;
        

        public ConfigurationFilePropertyClass[] PropertyClasses;
        public PropertyList PropertyList;

        public SerializableRegularExpression InsertionPointRegex;

        [XmlIgnore]
        public bool? AlwaysReplace;
        
        [XmlIgnore]
        public string Contents;
    }
}
