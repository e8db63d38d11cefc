/*
 * Generic XML round trip for type T. Load opens the file read-only and deserializes one T, while
 * Save creates or overwrites the file and serializes the object into it; each call builds its own
 * XmlSerializer and closes the stream through using.
 */
using System.IO;
using System.Xml.Serialization;

namespace Elredex.Framework
{
    /// <summary>Saves an object to an XML file and loads it back (XmlSerializer).</summary>
    public static class ObjectXMLSerializer<T>
    {
        public static T Load(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public static void Save(T serializableObject, string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = File.Create(path))
            {
                serializer.Serialize(stream, serializableObject);
            }
        }
    }
}
