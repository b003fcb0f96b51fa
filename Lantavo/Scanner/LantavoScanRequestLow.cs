using System;
using De.Lantavo.Common;
using De.Lantavo.Client.PresetAdministration;
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;
using DORRELOR.Tools.WebApi.Extensions;

namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Base scan request with size, colour mode, resolution and speed; each subclass level extends
    /// UpdateFrom.
    /// </summary>
    public class LantavoScanRequestLow
    {
        /// <summary>
        /// Gets the size of the scan.
        /// </summary>
        public MillimeterSize ScanSize { get; } = new MillimeterSize();

        /// <summary>
        /// Determines whether the image height should be estimated or not.
        /// true: The Height field is invalid, because the hardware calculates it. 
        /// </summary>
        public bool DoAutomaticHeight { get; set; } = true;

        public bool DoAutomaticWidth { get; set; } = true;

        /// <summary>
        /// Determines whether the scan has to be executed completely or not.
        /// true: In case of an unexpected paper length, the scan has to complete.
        /// </summary>
        public bool DoEnsureScanLength { get; set; }

        /// <summary>
        /// Gets or Sets the value representing the ColorMode.
        /// </summary>
        public ColorMode ColorMode { get; set; } = ColorMode.Color;

        /// <summary>
        /// Gets or Sets the value representing the output resolution.
        /// </summary>
        /// <remarks>
        /// A scan request always requires to define an output resolution.
        /// The Scanning Client provides a fix output resolution for low level scan 
        /// and scan previews and a min-max support for full scans. 
        /// The scanner implementations are doing the automatic adjustments.
        /// </remarks>
        public double OutputResolution { get; set; } = 300;

        /// <summary>
        /// Gets or sets the value representing the Preview pixel width
        /// </summary>
        /// <remarks>
        /// Applies only to low res load operation
        /// ColorRGB
        /// </remarks>
        public uint PreviewPixelWidth { get; set; }

        /// <summary>
        /// Defaults to 1, which leaves the scan unscaled.
        /// </summary>
        public double ScanScalingFactor { get; set; } = 1;

        /// <summary>
        /// Copies all fields in place; ScanSize and ScannerSpecific keep their own instances.
        /// </summary>
        public void UpdateFrom(LantavoScanRequestLow other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            ScanSize.UpdateValues(other.ScanSize);
            DoAutomaticHeight = other.DoAutomaticHeight;
            DoAutomaticWidth = other.DoAutomaticWidth;
            DoEnsureScanLength = other.DoEnsureScanLength;
            ColorMode = other.ColorMode;
            OutputResolution = other.OutputResolution;
            ScanScalingFactor = other.ScanScalingFactor;
            PreviewPixelWidth = other.PreviewPixelWidth;
            ScannerSpecific.UpdateFrom(other.ScannerSpecific);
            ScanSpeed = other.ScanSpeed;
        }

        /// <summary>
        /// Gets the scanner specific parameters.
        /// </summary>
        public ScannerSpecificSetting ScannerSpecific { get; } = new ScannerSpecificSetting();

        public LantavoScanSpeed ScanSpeed { get; set; } = LantavoScanSpeed.Fast;

        /// <summary>
        /// Picks a colour mode allowed by the job settings, keeping the current one where it is
        /// still allowed, and returns true only if it changed.
        /// </summary>
        public bool UpdateColorModeFromScanQualityJobSettings(ScanQualityJobSettings scanQualityJobSettings)
        {
            if (scanQualityJobSettings == null)
            {
                throw new ArgumentNullException(nameof(scanQualityJobSettings));
            }

            // Work on a local copy so ColorMode is written once at the end, after every validation
            // has passed.
            var colorMode = ColorMode;

            switch (ColorMode)
            {

                // Colour stays unless colour is off and black-and-white or grey is on; then the
                // job's mono mode is taken.
                case ColorMode.Color:
                    // If both kinds are off while in colour, no exception is thrown and colour is
                    // kept.
                    if (!scanQualityJobSettings.ColorActive && scanQualityJobSettings.BlackAndWhiteOrGrayActive)
                    {
                        switch (scanQualityJobSettings.BlackAndWhiteOrGrayMode)
                        {
                            case ColorMode.BlackWhite:
                            case ColorMode.Gray:
                                colorMode = scanQualityJobSettings.BlackAndWhiteOrGrayMode;
                                break;
                            default:
                                // Only BlackWhite and Gray are accepted as the job's
                                // mono mode.
                                throw new InvalidOperationException(
                                    $"{nameof(scanQualityJobSettings.BlackAndWhiteOrGrayMode)} is invalid ({scanQualityJobSettings.BlackAndWhiteOrGrayMode})");

                        }
                    }
                    break;
                // In a mono mode with mono off, colour is the only fallback; with colour also off
                // there is no valid mode, so it throws.
                case ColorMode.BlackWhite:
                    if (!scanQualityJobSettings.BlackAndWhiteOrGrayActive)
                    {
                        if (scanQualityJobSettings.ColorActive)
                        {
                            colorMode = ColorMode.Color;
                        }
                        else
                        {
                            throw new InvalidOperationException(
                                $"Could not switch {nameof(ColorMode)} to {ColorMode.Color}");
                        }
                    }
                    else
                    {
                        // With mono on, the job's mono mode wins, for example BlackWhite with
                        // a job mode of Gray becomes Gray.
                        switch (scanQualityJobSettings.BlackAndWhiteOrGrayMode)
                        {
                            case ColorMode.BlackWhite:
                                break;
                            case ColorMode.Gray:
                                colorMode = ColorMode.Gray;
                                break;
                            default:
                                throw new InvalidOperationException(
                                    $"{nameof(scanQualityJobSettings.BlackAndWhiteOrGrayMode)} is invalid ({scanQualityJobSettings.BlackAndWhiteOrGrayMode})");

                        }
                    }
                    break;
                case ColorMode.Gray:
                    if (!scanQualityJobSettings.BlackAndWhiteOrGrayActive)
                    {
                        if (scanQualityJobSettings.ColorActive)
                        {
                            colorMode = ColorMode.Color;
                        }
                        else
                        {
                            throw new InvalidOperationException(
                                $"Could not switch {nameof(ColorMode)} to {ColorMode.Color}");
                        }
                    }
                    else
                    {
                        switch (scanQualityJobSettings.BlackAndWhiteOrGrayMode)
                        {
                            case ColorMode.BlackWhite:
                                colorMode = ColorMode.BlackWhite;
                                break;
                            case ColorMode.Gray:
                                //Nothing to do for this => gray scale active and desired...
                                break;
                            default:
                                throw new InvalidOperationException(
                                    $"{nameof(scanQualityJobSettings.BlackAndWhiteOrGrayMode)} is invalid ({scanQualityJobSettings.BlackAndWhiteOrGrayMode})");

                        }
                    }
                    break;
                default:
                    throw new InvalidOperationException($"{nameof(ColorMode)} is invalid ({ColorMode})");
            }
            // Compared before assignment so the return value reflects the change.
            var colorModeChanged = (ColorMode != colorMode);
            ColorMode = colorMode;
            return colorModeChanged;
        }
    }
}
