/*
 * Describes a full scan on top of the medium and low request layers. It adds deskew, mirroring,
 * inversion and stamp switches, margins, an area of interest, a top label, a rotation, and
 * separate filter chains for color and for black-and-white or gray output. The FilterChain
 * property routes reads and writes to one of the two chains according to ColorMode. UpdateFrom
 * copies another request into this one, base layers first. The two Apply methods compare incoming
 * settings by content, overwrite only what differs and report which parts changed.
 */
using System;
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;
using DORRELOR.Tools.WebApi.Extensions;
using De.Lantavo.Client.PresetAdministration;
using De.Lantavo.Common;

namespace De.Lantavo.Scanner
{
    public class LantavoScanRequest : LantavoScanRequestMedium
    {
        /// <summary>
        /// (Preview scan only) Determines whether the automatic deskew should be performed.
        /// </summary>
        public bool DoDeskew { get; set; }

        /// <summary>
        /// Determines whether horizontal mirroring should be performed.
        /// </summary>
        public bool DoHorizontalMirroring { get; set; }

        /// <summary>
        /// Determines whether or not the scan output must be inverted
        /// </summary>
        public bool DoInvert { get; set; }

        /// <summary>
        /// Gets the filter chain according to the current ColorMode.
        /// </summary>
        public FilterChain FilterChain
        {
            get
            {
                // Gray and BlackWhite share FilterChainMono, so filters set while in Gray also
                // apply after a switch to BlackWhite; any other ColorMode value throws
                // InvalidOperationException naming that value.
                switch (ColorMode)
                {
                    case ColorMode.Color:
                        return FilterChainColor;

                    case ColorMode.BlackWhite:
                    case ColorMode.Gray:
                        return FilterChainMono;

                    default:
                        throw new InvalidOperationException($"{nameof(ColorMode)} is invalid ({ColorMode})");

                }
            }
            set
            {
                // Mirrors the getter's mapping, so a chain set while ColorMode is Gray is read
                // back in BlackWhite but not in Color; what gets stored is the result of
                // value.DeepClone().
                switch (ColorMode)
                {

                    case ColorMode.BlackWhite:
                    case ColorMode.Gray:
                        FilterChainMono = value.DeepClone();
                        break;

                    case ColorMode.Color:
                        FilterChainColor = value.DeepClone();
                        break;
                    default:
                        throw new InvalidOperationException($"{nameof(ColorMode)} is invalid ({ColorMode})");
                }
            }
        }

        /// <summary>
        /// Determines whether or not the scan output must be revitalized with an brand stamp.
        /// </summary>
        public bool DoStamp { get; set; } = true;

        /// <summary>
        /// Determines which stamp shall be applied, if the DoStamp is true. (-1 for default)
        /// </summary>
        public int StampId { get; set; } = -1;

        /// <summary>
        /// Margins and Aoi have private setters, and UpdateFrom calls UpdateValues on them instead
        /// of reassigning, so these properties keep holding the same objects.
        /// </summary>
        public MillimeterBorder Margins { get; private set; } =
            new MillimeterBorder();

        public RelativeRectangle Aoi { get; private set; } = new RelativeRectangle(0, 0, 1, 1);

        public string TopLabel { get; set; } = string.Empty;

        public Rotation Rotation { get; set; } = Rotation.RotateNo;

        /// <summary>
        /// Gets or sets the filters used with ColorMode.Color modes
        /// </summary>
        public FilterChain FilterChainColor { get; private set; } 
            = new FilterChain();

        /// <summary>
        /// Gets or sets the filters used with ColorMode.BlackWhite and ColorMode.Gray modes
        /// </summary>
        public FilterChain FilterChainMono { get; private set; } 
            = new FilterChain();

        /// <summary>
        /// base.UpdateFrom resolves to the LantavoScanRequestMedium overload. That overload copies
        /// all low-level fields, including ColorMode and ScannerSpecific, and then
        /// PostScalingFactor, which is ignored while this request's IsLocked is true. IsLocked
        /// itself is never copied.
        /// </summary>
        public void UpdateFrom(LantavoScanRequest other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            base.UpdateFrom(other);

            DoStamp = other.DoStamp;
            StampId = other.StampId;
            DoDeskew = other.DoDeskew;
            DoHorizontalMirroring = other.DoHorizontalMirroring;
            DoInvert = other.DoInvert;
            Margins.UpdateValues(other.Margins);
            Aoi.UpdateValues(other.Aoi);
            TopLabel = other.TopLabel;
            Rotation = other.Rotation;
            // Both chains are copied regardless of ColorMode, so a later mode switch still finds
            // the other request's filters.
            FilterChainColor.UpdateFrom(other.FilterChainColor);
            FilterChainMono.UpdateFrom(other.FilterChainMono);
        }

        /// <summary>
        /// The color mode is resolved first. It throws InvalidOperationException for an invalid
        /// mode, or when the current mode is BlackWhite or Gray and the job enables neither color
        /// nor mono. Because it assigns ColorMode only at its end, no part of this request has
        /// changed when it throws.
        /// </summary>
        public ScanQualitySettingChanges ApplyScanQualityJobSettings(ScanQualityJobSettings scanQualityJobSettings)
        {
            if (scanQualityJobSettings == null)
            {
                throw new ArgumentNullException(nameof(scanQualityJobSettings));
            }

            var colorModeChanged = UpdateColorModeFromScanQualityJobSettings(scanQualityJobSettings);

            var filterChainColorChanged = !FilterChainColor.ContentEquals(scanQualityJobSettings.FilterChainColor);
            if (filterChainColorChanged)
            {
                FilterChainColor.UpdateFrom(scanQualityJobSettings.FilterChainColor);
            }

            var filterChainMonoChanged = !FilterChainMono.ContentEquals(scanQualityJobSettings.FilterChainMono);
            if (filterChainMonoChanged)
            {
                FilterChainMono.UpdateFrom(scanQualityJobSettings.FilterChainMono);
            }

            var scannerSpecificChanged = !ScannerSpecific.ContentEquals(scanQualityJobSettings.ScannerSetting);
            if (scannerSpecificChanged)
            {
                ScannerSpecific.UpdateFrom(scanQualityJobSettings.ScannerSetting);
            }

            // The integer 0 converts implicitly to the enum, so unchanged parts add no flag; for
            // example, a different mono chain alone yields just FilterChainChanged, and changes to
            // both chains still yield that single flag.
            return (colorModeChanged ? ScanQualitySettingChanges.ColorModeChanged : 0)
                   | ((filterChainColorChanged || filterChainMonoChanged) ? ScanQualitySettingChanges.FilterChainChanged : 0)
                   | (scannerSpecificChanged ? ScanQualitySettingChanges.ScannerSpecificChanged : 0);
        }

        /// <summary>
        /// Leaves ColorMode and ScannerSpecific untouched and returns true when at least one chain
        /// differed by content and was updated.
        /// </summary>
        public bool ApplyScanQualitySettings(ScanQualitySettings scanQualitySettings)
        {
            if (scanQualitySettings == null)
            {
                throw new ArgumentNullException(nameof(scanQualitySettings));
            }

            var filterChainColorChanged = !FilterChainColor.ContentEquals(scanQualitySettings.FilterChainColor);
            if (filterChainColorChanged)
            {
                FilterChainColor.UpdateFrom(scanQualitySettings.FilterChainColor);
            }

            var filterChainMonoChanged = !FilterChainMono.ContentEquals(scanQualitySettings.FilterChainMono);
            if (filterChainMonoChanged)
            {
                FilterChainMono.UpdateFrom(scanQualitySettings.FilterChainMono);
            }

            return filterChainColorChanged || filterChainMonoChanged;
        }
    }
}
