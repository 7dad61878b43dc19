using System.Xml.Serialization;

namespace BSPEngine
{
    public class EmbeddedFramework
    {
        public string ID;

        [XmlIgnore]
        public LoadedBSP.LoadedEFP RelatedEFP;
    }
}
