using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterModifyMonochrome class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterModifyMonochrome
    {
        /// <summary>
        ///     Gets or sets the erase holes.
        /// </summary>
        [DataMember]
        public DespeckleSettings HoleFilling { get; set; } = new DespeckleSettings();

        /// <summary>
        ///     Gets or sets the despeckle.
        /// </summary>
        [DataMember]
        public DespeckleSettings Despeckle { get; set; } = new DespeckleSettings();

        /// <summary>
        ///     Gets or sets a value indicating whether invert.
        /// </summary>
        [DataMember]
        public bool Invert { get; set; }
    }
}
