using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Reads the program's XML files: their header and their content.
    /// </summary>
    public static class LantavoXmlManager
    {
        #region Constants

        /// <summary>
        /// The element name of the header in every XML file of the program.
        /// </summary>
        private const string HeaderElementName = "Header";

        #endregion // Constants

        #region Methods

        /// <summary>
        /// Reads the header of an XML file (the element "Header" directly under the root), without reading the rest.
        /// </summary>
        /// <param name="fileName">The XML file.</param>
        /// <returns>The header, or null when the file has none.</returns>
        /// <exception cref="XmlException">The file is no XML file.</exception>
        public static LantavoHeader GetXmlHeader(string fileName)
        {
            using (var reader = XmlReader.Create(fileName))
            {
                reader.MoveToContent();
                if (reader.IsEmptyElement)
                {
                    return null;
                }
                var depth = reader.Depth + 1;
                reader.Read();
                while (!reader.EOF && reader.Depth >= depth)
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Depth == depth)
                    {
                        if (reader.LocalName == HeaderElementName)
                        {
                            var serializer = new XmlSerializer(typeof(LantavoHeader), new XmlRootAttribute(HeaderElementName) { Namespace = reader.NamespaceURI });
                            return (LantavoHeader)serializer.Deserialize(reader);
                        }
                        reader.Skip();
                    }
                    else
                    {
                        reader.Read();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Reads an entity from an XML file.
        /// </summary>
        /// <typeparam name="T">The type of the entity.</typeparam>
        /// <param name="fileName">The XML file.</param>
        /// <param name="serializer">The serializer for the type.</param>
        /// <returns>The entity.</returns>
        public static T XmlToEntity<T>(string fileName, XmlSerializer serializer)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return XmlToEntity<T>(stream, serializer);
            }
        }

        /// <summary>
        /// Reads an entity from an XML stream.
        /// </summary>
        /// <typeparam name="T">The type of the entity.</typeparam>
        /// <param name="stream">The XML stream.</param>
        /// <param name="serializer">The serializer for the type.</param>
        /// <returns>The entity.</returns>
        public static T XmlToEntity<T>(Stream stream, XmlSerializer serializer)
        {
            if (serializer == null)
            {
                throw new ArgumentNullException(nameof(serializer));
            }
            return (T)serializer.Deserialize(stream);
        }

        #endregion // Methods
    }
}
