/*
 * Holds the user's scan choices as a plain property bag. Initializers set the defaults: automatic
 * width and height on, output resolution 300, scaling factor 1, an empty top label, and non-null
 * size, margins and monochrome scanner setting.
 */
namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// What the user set for a scan.
    /// </summary>
    public class LantavoScanSetting
    {
        public LantavoScanStatus ScanStatus { get; set; }

        public string FileName { get; set; }

        public LantavoFileFormatOutputSetting FileFormatOutputSetting { get; set; }

        public LantavoMillimeterSizePlain ScanSize { get; set; } = new LantavoMillimeterSizePlain();

        public bool AutomaticWidth { get; set; } = true;

        public bool AutomaticHeight { get; set; } = true;

        public LantavoCutMode ScanMode { get; set; }

        public LantavoColorMode ColorMode { get; set; }

        public double OutputResolution { get; set; } = 300;

        public double ScanScalingFactor { get; set; } = 1;

        public bool DoDeskew { get; set; }

        public bool DoDespeckle { get; set; }

        public bool DoInvert { get; set; }

        public LantavoMirroring Mirroring { get; set; }

        public LantavoMillimeterBorder Margins { get; set; } = new LantavoMillimeterBorder();

        public string TopLabel { get; set; } = string.Empty;

        /// <summary>
        /// Starts null and carries its own scanner setting, separate from ScannerSettingMonochrome
        /// below; nothing here keeps the two in step.
        /// </summary>
        public LantavoScanQualityPreset ScanQualityPreset { get; set; }

        public LantavoScannerSettingMonochrome ScannerSettingMonochrome { get; set; } = new LantavoScannerSettingMonochrome();
    }
}
