namespace De.Lantavo.Common.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One tile of a tiled preview: its pixel rectangle within the preview and the file it is written to.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoGffPreviewTile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffPreviewTile"/> class.
        /// </summary>
        /// <param name="rectangle">The pixel rectangle of the tile within the preview.</param>
        /// <param name="scaling">The scaling.</param>
        /// <param name="outputFileName">The output file name without extension.</param>
        /// <param name="outputFileExtension">The output file extension.</param>
        public LantavoGffPreviewTile(LantavoPixelRectangle rectangle, double scaling, string outputFileName, string outputFileExtension)
        {
            Rectangle = rectangle ?? throw new ArgumentNullException(nameof(rectangle));
            Scaling = scaling;
            OutputFileName = outputFileName ?? throw new ArgumentNullException(nameof(outputFileName));
            OutputFileExtension = outputFileExtension ?? throw new ArgumentNullException(nameof(outputFileExtension));
        }

        /// <summary>
        /// Gets the output file name without extension.
        /// </summary>
        [DataMember]
        public string OutputFileName { get; private set; }

        /// <summary>
        /// Gets the output file extension.
        /// </summary>
        [DataMember]
        public string OutputFileExtension { get; private set; }

        /// <summary>
        /// Gets the pixel rectangle of the tile within the preview.
        /// </summary>
        [DataMember]
        public LantavoPixelRectangle Rectangle { get; private set; }

        /// <summary>
        /// Gets or sets the scaling.
        /// </summary>
        [DataMember]
        public double Scaling { get; set; }
    }
}
