using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Preview {
    /// <summary>Container for configuration parameters that determine the output of tile previews.</summary>
    public class TilePreviewFilterContainer {
        /// <summary>Gets or sets the print quality setting.</summary>
        /// <value>The print quality setting.</value>
        public PrintQualitySettings PrintQualitySetting { get; set; }
        /// <summary>Gets or sets the stamp setting.</summary>
        /// <value>The stamp setting.</value>
        public StampSettings StampSetting { get; set; }
        /// <summary>Gets or sets the HPGL setting.</summary>
        /// <value>The HPGL setting.</value>
        public HpglSettings HpglSetting { get; set; }
        /// <summary>Gets or sets the PS setting.</summary>
        /// <value>The PS setting.</value>
        public PsSettings PsSetting { get; set; }
        /// <summary>Gets or sets the Scan quality setting.</summary>
        /// <value>The Scan quality setting.</value>
        public ScanQualitySettings ScanQualitySetting { get; set; }
        /// <summary>Gets or sets the scanner icc.</summary>
        /// <value>The scanner icc.</value>
        public string ScannerIcc { get; set; }
        /// <summary>Gets or sets the scaling.</summary>
        /// <value>The scaling.</value>
        public double Scaling { get; set; }
        /// <summary>Gets or sets the rotation to use.</summary>
        /// <value>The rotation.</value>
        /// <remarks>
        /// This rotation value is always calculated by UI and passed to backend.
        /// </remarks>
        public Rotation EffectiveRotation { get; set; }
        /// <summary>Gets or sets the panel rectangle.</summary>
        /// <value>The panel rectangle.</value>
        public MillimeterRectangle PanelRectangle { get; set; }
        /// <summary>Gets or sets the color mode.</summary>
        /// <value>The color mode.</value>
        public ColorMode ColorMode { get; set; }
        /// <summary>Gets or sets the job file.</summary>
        /// <value>The job file.</value>
        public JobFile JobFile { get; set; }
    }
}
