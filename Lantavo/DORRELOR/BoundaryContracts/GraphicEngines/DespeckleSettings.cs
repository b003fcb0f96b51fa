using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     DespeckleSettings class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class DespeckleSettings
    {
        /// <summary>
        ///     Gets or sets a value indicating whether active.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        ///     Gets or sets the filter size.
        /// </summary>
        [DataMember]
        public byte FilterSize { get; set; }

        /// <summary>
        ///     Gets or sets the relative area size.
        /// </summary>
        [DataMember]
        public byte RelativeAreaSize { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether all pixel neighbors.
        /// </summary>
        [DataMember]
        public bool AllPixelNeighbors { get; set; }
    }
}
