using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     GreyCorrection class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class GreyCorrection
    {
        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        [DataMember]
        public ColorQuad Value { get; set; } = new ColorQuad();
    }
}
