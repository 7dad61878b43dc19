using System.Xml.Serialization;

namespace BSPEngine
{
    public struct ConfigurationFilePropertyClass
    {
        public SerializableRegularExpression NormalRegex;
        public SerializableRegularExpression UndefRegex;
        public int NameIndex;
        public int ValueIndex;
        public int IndentIndex;

        public string Template;
        public string UndefTemplate;

        public string[] Properties;
        public string[] Prefix;
        public string[] Suffix;
    }
}
