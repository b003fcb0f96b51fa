using System;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// The constructor never lets Rectangle, OutputFileName or OutputFileExtension be null.
    /// Deserialization skips the constructor, so a missing member can still arrive as null.
    /// </summary>
    [DataContract(IsReference = true)]
    public class GffPreviewTile
    {
        /// <summary>
        ///     The file name of a bitmap containing tile.
        /// </summary>
        [DataMember]
        public string OutputFileName { get; private set; }

        /// <summary>
        ///     The file extension of a bitmap containing tile.
        /// </summary>
        [DataMember]
        public string OutputFileExtension { get; private set; }

        /// <summary>
        ///     The rectangle in pixels.
        /// </summary>
        [DataMember]
        public PixelRectangle Rectangle { get; private set; }

        /// <summary>
        ///     Scaling of the tile.
        /// </summary>
        [DataMember]
        public double Scaling { get; set; }

        /// <summary>
        ///     Default Constructor
        /// </summary>
        public GffPreviewTile()
            : this(new PixelRectangle(), 1, string.Empty, string.Empty)
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="rectangle">The rectangle of a tile</param>
        /// <param name="scaling">The scaling of a tile</param>
        /// <param name="outputFileName">Name of the bitmap file.</param>
        /// <param name="outputFileExtension">Extension of the bitmap file without dot</param>
        public GffPreviewTile(PixelRectangle rectangle, double scaling, string outputFileName, string outputFileExtension)
        {
            // These nulls are rejected with the parameter names as plain strings. Renaming a
            // parameter will not update the message.
            Rectangle = rectangle ?? throw new ArgumentNullException("rectangle");
            // Scaling is not checked. The default constructor uses 1, with an empty rectangle and
            // empty names.
            Scaling = scaling;
            // An empty string passes the check, and only null is rejected.
            OutputFileName = outputFileName ?? throw new ArgumentNullException("outputFileName");
            OutputFileExtension = outputFileExtension ?? throw new ArgumentNullException("outputFileExtension");
        }
    }
}
