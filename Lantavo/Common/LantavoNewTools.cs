using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Tools around files and object copies.
    /// </summary>
    public static class LantavoNewTools
    {
        #region Fields

        /// <summary>
        /// Settings of the deep copy: the runtime types and shared references of the object graph are kept,
        /// collections filled by constructors are replaced, not appended to.
        /// </summary>
        private static readonly JsonSerializerSettings _deepCloneSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ContractResolver = new NonPublicSetterContractResolver(),
        };

        #endregion // Fields

        #region Methods

        /// <summary>
        /// Gets the folder for temporary files of the program, and creates it when it is missing.
        /// </summary>
        /// <returns>The full path of the folder.</returns>
        public static string GetTempPath()
        {
            var path = Path.Combine(Path.GetTempPath(), "Lantavo");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Makes a deep copy of an object graph.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="source">The object to copy.</param>
        /// <returns>The copy, or the default value when source is null.</returns>
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            var json = JsonConvert.SerializeObject(source, typeof(object), _deepCloneSettings);
            return (T)JsonConvert.DeserializeObject(json, typeof(object), _deepCloneSettings);
        }

        /// <summary>
        /// Makes a deep copy of an object through the <see cref="XmlSerializer"/>, so that exactly the XML content is copied.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="source">The object to copy.</param>
        /// <returns>The copy, or the default value when source is null.</returns>
        public static T DeepCloneByXml<T>(T source)
        {
            if (source == null)
            {
                return default(T);
            }
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Enumerates the files of a folder (not its subfolders) with the given extension.
        /// </summary>
        /// <param name="directory">The folder.</param>
        /// <param name="extension">The extension with its dot, e.g. ".xml"; compared ignoring case.</param>
        /// <returns>The full file names.</returns>
        public static IEnumerable<string> EnumerateFiles(string directory, string extension)
        {
            return Directory.EnumerateFiles(directory, "*", SearchOption.TopDirectoryOnly)
                .Where(x => string.Equals(Path.GetExtension(x), extension, StringComparison.OrdinalIgnoreCase));
        }

        #endregion // Methods

        #region Nested types

        /// <summary>
        /// Lets the deep copy set properties whose setters are not public.
        /// </summary>
        private sealed class NonPublicSetterContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (!property.Writable && member is PropertyInfo propertyInfo && propertyInfo.GetSetMethod(true) != null)
                {
                    property.Writable = true;
                }
                return property;
            }
        }

        #endregion // Nested types
    }
}
