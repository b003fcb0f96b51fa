using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterGreyCorrection class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterGreyCorrection
    {
        /// <summary>
        ///     Gets or sets the grey correction.
        /// </summary>
        [DataMember]
        public List<GreyCorrection> GreyCorrections { get; set; } = new List<GreyCorrection>();

        /// <summary>
        ///     Gets or sets a value indicating whether grey correction is active.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }
    }
}
