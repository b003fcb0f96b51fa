using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Name keeps any subset prefix as given. Two subsets of one font therefore appear as separate
    /// entries.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Font
    {
        /// <summary>
        ///     Name of the font. Sometimes font subsets are encoded with a arbitrary prefix to easily distinguish them. For
        ///     example, if you sent a document to be printed twice the fonts will have names like ABCDEF+Arial and
        ///     ZYXWVU+Arial. This allows the engine to recognize that they are two different subsets of the same font being used
        ///     within the same document.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        ///     ReplaceFontName is the name of the substituting font to be used instead of the document's font. Usually, it's the
        ///     same as the FallbackFont.
        /// </summary>
        [DataMember]
        public string ReplaceFontName { get; set; }
    }
}
