using System;
using System.IO;
using System.Xml.Serialization;

namespace BSPEngine
{
    public static class XmlTools
    {
        public static T LoadObject<T>(string file, params Type[] extraTypes)
        {
            var serializer = new XmlSerializer(typeof(T), extraTypes);
            using (var stream = File.OpenRead(file))
                return (T)serializer.Deserialize(stream);
        }
    }
}
