/*
 * Gamma adjustment settings in the filter chain: brightness, contrast, a four-value gamma, two
 * further gamma values, a CMY flag and Lab saturation. The nested objects start as new instances.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    [DataContract(IsReference = true)]
    public class FilterGammaAdjust
    {
        [DataMember]
        public double Brightness { get; set; }

        /// <summary>
        /// Created with each instance, so Gamma is never null unless a caller sets it so.
        /// </summary>
        [DataMember]
        public FloatQuad Gamma { get; set; } = new FloatQuad();

        [DataMember]
        public double GammaBlueYellow { get; set; }

        [DataMember]
        public double GammaGreenRed { get; set; }

        [DataMember]
        public bool GammaIsCmy { get; set; }

        [DataMember]
        public LabSaturation Saturation { get; set; } = new LabSaturation();

        /// <summary>
        ///     Gets or sets the contrast.
        /// </summary>
        [DataMember]
        public double Contrast { get; set; }
    }
}
