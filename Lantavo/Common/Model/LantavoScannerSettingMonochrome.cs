/*
 * Holds the scanner's black-and-white scan options as plain settable values with no defaults or
 * checks; the byte settings for threshold, brightness, contrast and sharpness each range from 0 to
 * 255.
 */
namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The scanner's own settings for a black-and-white scan.
    /// </summary>
    public class LantavoScannerSettingMonochrome
    {
        public LantavoDorrelorScanOriginalType DorrelorScanOriginalType { get; set; }

        public bool AutomaticThresholdMode { get; set; }

        public byte Threshold { get; set; }

        public byte Brightness { get; set; }

        public byte Contrast { get; set; }

        public byte Sharpness { get; set; }

        public bool RemoveBackground { get; set; }

        public bool Despeckle { get; set; }
    }
}
