using DORRELOR.BoundaryContracts.Presets;

using System;


#nullable enable
namespace DORRELOR.Tools.WebApi.Extensions
{
    public static class ScannerSpecificSettingExtensions
    {
        /// <summary>
        /// Aktualisiert <paramref name="value"/> anhand von <paramref name="other"/>
        /// </summary>
        /// <param name="value">Einstellungen, welche aktualisiert werden sollen.</param>
        /// <param name="other">Einstellungen, anhand derer <paramref name="value"/> aktualisiert werden soll.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public static void UpdateFrom(this ScannerSpecificSetting value, ScannerSpecificSetting other)
        {
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (other is null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Copies the fields compared in ContentEquals.
            value.ReadKind = other.ReadKind;
            value.AutomaticThresholdMode = other.AutomaticThresholdMode;
            value.Brightness = other.Brightness;
            value.Contrast = other.Contrast;
            value.Despeckle = other.Despeckle;
            value.DorrelorScanOriginalType = other.DorrelorScanOriginalType;
            value.RemoveBackground = other.RemoveBackground;
            value.Sharpness = other.Sharpness;
            value.Threshold = other.Threshold;
        }

        /// <summary>
        /// Prüft, ob <paramref name="value"/> und <paramref name="other"/> die selben Einstellungen haben.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="other"></param>
        /// <returns>True, wenn beide Objekte Equals sind. false wenn es Unterschiede gibt.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static bool ContentEquals(this ScannerSpecificSetting value, ScannerSpecificSetting other)
        {
            // A null value throws, but a null other only yields false.
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(other, value))
            {
                return true;
            }

            if (value.ReadKind != other.ReadKind)
            {
                return false;
            }

            if (value.DorrelorScanOriginalType != other.DorrelorScanOriginalType)
            {
                return false;
            }

            // Background removal only counts for Line and Photo, and despeckle only for Line; for
            // other original types both are ignored.
            switch (value.DorrelorScanOriginalType)
            {
                case DorrelorScanOriginalType.Line:
                    if (value.RemoveBackground != other.RemoveBackground)
                    {
                        return false;
                    }

                    if (value.Despeckle != other.Despeckle)
                    {
                        return false;
                    }

                    break;
                case DorrelorScanOriginalType.Photo:
                    if (value.RemoveBackground != other.RemoveBackground)
                    {
                        return false;
                    }

                    break;
            }

            if (value.Sharpness != other.Sharpness)
            {
                return false;
            }

            if (value.AutomaticThresholdMode != other.AutomaticThresholdMode)
            {
                return false;
            }

            // The threshold is ignored while automatic threshold mode is on. Both sides have the
            // same mode at this point.
            if (!value.AutomaticThresholdMode && value.Threshold != other.Threshold)
            {
                return false;
            }

            if (value.Brightness != other.Brightness)
            {
                return false;
            }

            if (value.Contrast != other.Contrast)
            {
                return false;
            }

            return true;
        }
    }
}
