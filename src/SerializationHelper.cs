using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines helper methods for serializing BOM objects to XML
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Serializes a BOM-based object to an XML string
        /// </summary>
        /// <param name="objectToSerialize">the object to serialize</param>
        /// <returns>the XML string of the serialized object</returns>
        /// <remarks>
        /// This method uses reflection to determine the type of the object to be serialized,
        /// Meaning any attributes on the type will be preserved when serializing to XML.
        /// </remarks>
        public static string SerializeToXML(object objectToSerialize)
        {            
            // The serializer is built from the runtime type, so a derived object such as
            // UpgradeDeploymentScript is written with its own root element and extra properties. A
            // null argument throws here before anything is written.
            XmlSerializer ser = new XmlSerializer(objectToSerialize.GetType());            
            using (TextWriter textWriter = new StringWriter())
            {
                ser.Serialize(textWriter, objectToSerialize);                
                // ToString is read inside the using block, while the StringWriter is still open.
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Serializes a BOM-based object to an XML string and saves it to a file
        /// </summary>
        /// <param name="objectToSerialize">the object to serialize</param>
        /// <param name="filename">the file name to save the XML file as</param>
        public static void SerializeXMLToFile(object objectToSerialize, string filename)
        {
            XmlSerializer ser = new XmlSerializer(objectToSerialize.GetType());
            // Passing false for append overwrites any existing file instead of adding a second XML
            // document to it.
            using (TextWriter textWriter = new StreamWriter(filename, false, System.Text.Encoding.UTF8))
            {                
                ser.Serialize(textWriter, objectToSerialize);
                // Dispose at the end of the using block also closes the writer, so this explicit
                // Close only flushes the file earlier.
                textWriter.Close();
            }
        }

        /// <summary>
        /// Deserializes a BOM-based element from an XML file
        /// </summary>
        /// <typeparam name="T">the type to deserialize to</typeparam>
        /// <param name="filename">the name of the XML file to use</param>
        /// <returns>the deserialized T object</returns>
        public static T DeserializeFromXML<T>(string filename)
            where T : class //includes null
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            T result;

            using (StreamReader reader = new StreamReader(filename, System.Text.Encoding.UTF8))
            {
                // The cast assumes the file's root element matches T; a mismatched root makes
                // Deserialize throw rather than return null.
                result = (T)ser.Deserialize(reader);
            }

            return result;
        }
    }
}
