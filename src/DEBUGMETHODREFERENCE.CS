using System.Xml;
using System.Xml.Serialization;

namespace BSPEngine
{
    public struct DebugMethodReference
    {
        public string ID;
        public string InterfaceID;
        public string InterfaceSerialNumber;
        

        [XmlAnyElement("RemoteHost")]
        public XmlElement RemoteHost;

        public RemoteHostingParameters RemoteParameters;
        [XmlAnyElement("Configuration")]
        public XmlElement Configuration;
    }
}
