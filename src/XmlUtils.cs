using System.IO;
using System.Xml;

namespace Mobster
{
    public class XmlUtils
    {
        public static XmlDocument ReadFile(string path)
        {
            return ReadStream(File.OpenRead(path));
        }

        /// <summary>
        /// Loads the whole stream into a document and closes it.
        /// </summary>
        public static XmlDocument ReadStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            using (stream)
                doc.Load(stream);
            return doc;
        }
    }
}
