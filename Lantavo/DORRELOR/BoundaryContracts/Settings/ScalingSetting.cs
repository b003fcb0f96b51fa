namespace DORRELOR.BoundaryContracts.Settings
{
    using DORRELOR.BoundaryContracts.GraphicEngines;

    /// <summary>
    ///     Contains all scaling relevant settings.
    /// </summary>
    public record ScalingSetting
    {
        /// <summary>
        ///     Identifier of the chosen physical PageSize.
        /// </summary>
        public int PageSizeId { get; set; }

        /// <summary>
        ///     Gets or sets the factor for the desired percentage in case of
        ///     <see cref="ScaleBy.Percent" />. Otherwise NaN.
        /// </summary>
        public double Factor { get; set; }

        /// <summary>
        ///     Gets or sets the scale mode.
        /// </summary>
        public ScaleBy ScaleBy { get; set; }

        /// <summary>
        ///     Gets or sets the anchor point for scaling.
        /// </summary>
        public AnchorPage Anchor { get; set; }

        /// <summary>
        ///     Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        ///     Gets or sets the height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        ///     Gets or sets the length of the long layout edge.
        /// </summary>
        public double LongEdge { get; set; }

        /// <summary>
        ///     Gets or sets the length of the short layout edge.
        /// </summary>
        public double ShortEdge { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether cropping is allowed.
        /// </summary>
        public bool DoCrop { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the page can be rotated to align the
        ///     long edge with the printed media.
        /// </summary>
        public bool AllowRotate { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether inflation (enlarging) beyond
        ///     100% is possible.
        /// </summary>
        public MaximumScaleMode MaximumScaleMode { get; set; }

        /// <summary>
        ///     Gets or sets the orientation of the page size to use.
        /// </summary>
        public Orientation PageSizeOrientation { get; set; }

        /// <summary>
        ///     Gets or sets whether desired page size should be read from placement area instead of this object.
        /// </summary>
        public bool DoFitToPlacementPage { get; set; }

        /// <summary>
        /// This member stands for the settings ScalingSetting::MaximumScaleMode::EnlargeIfNativeSizeIs
        /// and ScalingSetting::DoCrop = false are enabled at the same time, in English 'ReducingOnly'.
        /// </summary>
        public bool DoReducingOnly { get; set; }

        /// <summary>
        ///     Gets or sets the size of the page.
        /// </summary>
        public MillimeterSize PageSize { get; set; } = new ();
    }
}
