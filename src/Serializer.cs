using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace YT2MP3
{
    /// <summary>
    /// Binary serialization of objects to files in the working folder
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Writes the object to the file, replacing an older one
        /// </summary>
        public static void SerializeObject(object obj, string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Reads the object back, null when there is no such file
        /// </summary>
        public static object DeserializeObject(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            using (var stream = File.OpenRead(fileName))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
