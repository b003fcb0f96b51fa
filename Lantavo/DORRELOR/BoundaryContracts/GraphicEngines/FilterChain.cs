using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     FilterChain class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FilterChain
    {
        /// <summary>
        ///     Gets or sets the gamma adjust settings.
        /// </summary>
        [DataMember]
        public FilterGammaAdjust GammaAdjust { get; set; } = new FilterGammaAdjust();

        /// <summary>
        ///     Gets or sets the black white point settings.
        /// </summary>
        [DataMember]
        public FilterBlackWhitePoint BlackWhitePoint { get; set; } = new FilterBlackWhitePoint();

        /// <summary>
        ///     Gets or sets the color exchange settings.
        /// </summary>
        [DataMember]
        public FilterColorExchange ColorExchange { get; set; } = new FilterColorExchange();

        /// <summary>
        ///     Gets or sets the grey correction settings.
        /// </summary>
        [DataMember]
        public FilterGreyCorrection GreyCorrection { get; set; } = new FilterGreyCorrection();

        /// <summary>
        ///     Gets or sets the modify monochrome settings.
        /// </summary>
        [DataMember]
        public FilterModifyMonochrome ModifyMonochrome { get; set; } = new FilterModifyMonochrome();

        /// <summary>
        ///     Gets or sets the snap grey settings.
        /// </summary>
        [DataMember]
        public FilterSnapGrey SnapGrey { get; set; } = new FilterSnapGrey();

        /// <summary>
        ///     Gets or sets the snap black white settings.
        /// </summary>
        [DataMember]
        public FilterSnapBlackWhite SnapBlackWhite { get; set; } = new FilterSnapBlackWhite();

        /// <summary>
        ///     Gets or sets the sharpening and smoothing settings.
        /// </summary>
        [DataMember]
        public FilterSharpSmooth SharpSmooth { get; set; } = new FilterSharpSmooth();

        /// <summary>
        ///     Gets or sets the auto threshold settings.
        /// </summary>
        [DataMember]
        public FilterAutoThreshold AutoThreshold { get; set; } = new FilterAutoThreshold();
    }
}
