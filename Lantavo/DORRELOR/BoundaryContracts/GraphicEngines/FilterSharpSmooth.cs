using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterSharpSmooth class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterSharpSmooth
    {
        /// <summary>
        ///     Gets or sets the filter radius.
        /// </summary>
        [DataMember]
        public double FilterRadius { get; set; }

        /// <summary>
        ///     Gets or sets the mode.
        /// </summary>
        [DataMember]
        public SharpSmoothMode Mode { get; set; }

        /// <summary>
        ///     Gets or sets the sharp value.
        /// </summary>
        [DataMember]
        public short SharpValue { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether grey steered.
        /// </summary>
        [DataMember]
        public bool GreySteered { get; set; }

        /// <summary>
        ///     Gets or sets the descreen mode.
        /// </summary>
        [DataMember]
        public DescreenMode DescreenMode { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether simple grey.
        /// </summary>
        [DataMember]
        public bool SimpleGrey { get; set; }

        /// <summary>
        ///     Gets or sets the RGB clamp mode.
        /// </summary>
        [DataMember]
        public ClampRgb RgbClampMode { get; set; }

        /// <summary>
        ///     Gets or sets the smooth value.
        /// </summary>
        [DataMember]
        public byte SmoothValue { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether primal transfer.
        /// </summary>
        [DataMember]
        public bool PrimalTransfer { get; set; }

        /// <summary>
        ///     Gets or sets the adaptive smooth level.
        /// </summary>
        [DataMember]
        public double AdaptiveSmoothLevel { get; set; }

        /// <summary>
        ///     Gets or sets the adaptive smooth limit.
        /// </summary>
        [DataMember]
        public double AdaptiveSmoothLimit { get; set; }

        /// <summary>
        ///     Gets or sets the adaptive sharp level.
        /// </summary>
        [DataMember]
        public double AdaptiveSharpLevel { get; set; }

        /// <summary>
        ///     Gets or sets the adaptive sharp limit.
        /// </summary>
        [DataMember]
        public double AdaptiveSharpLimit { get; set; }
    }
}
