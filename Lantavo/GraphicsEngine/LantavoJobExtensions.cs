namespace De.Lantavo.GraphicsEngine
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

#pragma warning disable 1591

    /// <summary>
    /// Extension methods for job definition.
    /// </summary>
    public static class LantavoJobExtensions
    {
        /// <summary>
        /// Specifies the precise black value used for black (depends on black fraction)
        /// </summary>
        private const short _preGreyBlack = 0;

        /// <summary>
        /// Specifies the precise white value used for white (depends on white fraction)
        /// </summary>
        private const short _pureGreyWhite = 255;

        /// <summary>
        /// Specifies the precise black of RGB color value used for black (depends on black fraction)
        /// </summary>
        private static readonly LantavoRgbColorValue _pureRgbBlack = new LantavoRgbColorValue(0, 0, 0);

        /// <summary>
        /// Specifies the precise white of RGB color value used for white (depends on white fraction)
        /// </summary>
        private static readonly LantavoRgbColorValue _pureRgbWhite = new LantavoRgbColorValue(255, 255, 255);

        /// <summary>
        /// Rotates the panel rectangle (0, 90, 180 or 270 degrees) depending on the area rectangle.
        /// </summary>
        /// <param name="panelRectangle">the page rectangle typically calculated by Calculate(...).</param>
        /// <param name="areaRectangle">the available area rectangle pressumably equal to that used in Calculate(...).</param>
        /// <param name="rotation">the rotation.</param>
        /// <returns>A rotated panel rectangle relative to given area rectangle.</returns>
        public static LantavoMillimeterRectangle RotatePanelRectangle(this LantavoMillimeterRectangle panelRectangle, LantavoMillimeterRectangle areaRectangle, LantavoRotation rotation)
        {
            if (panelRectangle == null)
            {
                throw new ArgumentNullException(nameof(panelRectangle));
            }

            if (areaRectangle == null)
            {
                throw new ArgumentNullException(nameof(areaRectangle));
            }

            // The returned rectangle is expressed in the rotated area. For 90 and 270 degrees,
            // width and height swap. Example: area 100x50, panel at (10,5) sized 20x10. At 180
            // degrees the panel moves to (70,35) sized 20x10. At 90 degrees it moves to (35,10)
            // sized 10x20.
            switch (rotation)
            {
                case LantavoRotation._0:
                    return panelRectangle;
                case LantavoRotation._180:
                    return
                        new LantavoMillimeterRectangle(
                            areaRectangle.Size.Width - panelRectangle.Position.Left - panelRectangle.Size.Width,
                            areaRectangle.Size.Height - panelRectangle.Position.Top - panelRectangle.Size.Height,
                            panelRectangle.Size.Width,
                            panelRectangle.Size.Height);
                case LantavoRotation._90:
                    return
                        new LantavoMillimeterRectangle(
                            areaRectangle.Size.Height - panelRectangle.Position.Top - panelRectangle.Size.Height,
                            panelRectangle.Position.Left,
                            panelRectangle.Size.Height,
                            panelRectangle.Size.Width);
                case LantavoRotation._270:
                    return
                        new LantavoMillimeterRectangle(
                            panelRectangle.Position.Top,
                            areaRectangle.Size.Width - panelRectangle.Position.Left - panelRectangle.Size.Width,
                            panelRectangle.Size.Height,
                            panelRectangle.Size.Width);
                default:
                    // Unknown rotations are traced and the panel is returned unrotated rather than
                    // throwing.
                    LantavoTracer.TraceThisCannotHappen("Invalid rotation {0}", rotation);
                    return panelRectangle;
            }
        }

        /// <summary>
        /// Returns the effective resolution of the media step and repeat settings or media print mode input to be rendered as defined by PrintObject.
        /// </summary>
        /// <param name="printObject">print object must not be null.</param>
        /// <returns>the resolution in page dpi.</returns>
        public static LantavoResolution GetEffectiveRenderResolution(this LantavoPrintObject printObject)
        {
            if (printObject == null)
            {
                throw new ArgumentNullException(nameof(printObject));
            }

            // For page PDF and page image files the resolution comes from the page detail. That
            // detail must be a LantavoRasterPageDetail, otherwise the cast throws
            // InvalidCastException.
            if (printObject.FileType == LantavoFileType.PagePdf || printObject.FileType == LantavoFileType.PageImage)
            {
                return ((LantavoRasterPageDetail)printObject.PageDetail).Resolution;
            }

            // Other file types scale the print mode's render resolution. Example: 300 dpi with
            // Scaling 0.5 gives 150 x 150 dpi.
            var resolution = new LantavoResolution(printObject.MediaPrintModeVersionPath.PrintModeVersion.RenderDpi);
            resolution.HorizontalDpi *= printObject.Scaling;
            resolution.VerticalDpi *= printObject.Scaling;
            return resolution;
        }

        /// <summary>
        /// Gets the technical label text using the current culture.
        /// </summary>
        /// <param name="printObject">The print object.</param>
        /// <returns>the text.</returns>
        public static string GetTechnicalLabelText(this LantavoPrintObject printObject)
        {
            if (printObject == null)
            {
                throw new ArgumentNullException(nameof(printObject));
            }

            List<string> parameters = new List<string>();

            // Fields are appended in this fixed order, whatever order the flags were set in, and
            // joined with " | ". If nothing applies, the result is an empty string.
            LantavoTechnicalLabelFields fields = printObject.TechnicalLabel.LabelFields;

            if (fields.HasFlag(LantavoTechnicalLabelFields.CurrentTime))
            {
                // The time is formatted with the invariant culture, not the current culture.
                parameters.Add(DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.ProgramName) && !string.IsNullOrWhiteSpace(printObject.ProgramNameHint))
            {
                parameters.Add(printObject.ProgramNameHint);
            }

            if (fields.HasFlag(LantavoTechnicalLabelFields.ProgramVersion) && !string.IsNullOrWhiteSpace(printObject.ProgramVersionHint))
            {
                parameters.Add(printObject.ProgramVersionHint);
            }

            if (fields.HasFlag(LantavoTechnicalLabelFields.SourceDpi) && !string.IsNullOrWhiteSpace(printObject.SourceDpiHint))
            {
                parameters.Add(printObject.SourceDpiHint);
            }

            if (fields.HasFlag(LantavoTechnicalLabelFields.OutputDpi) && !string.IsNullOrWhiteSpace(printObject.OutputDpiHint))
            {
                parameters.Add(printObject.OutputDpiHint);
            }

            if (fields.HasFlag(LantavoTechnicalLabelFields.Scanner) && !string.IsNullOrWhiteSpace(printObject.ScannerHint))
            {
                parameters.Add(printObject.ScannerHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.Printer) && !string.IsNullOrWhiteSpace(printObject.PrinterHint))
            {
                parameters.Add(printObject.PrinterHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.Filter) && !string.IsNullOrWhiteSpace(printObject.FilterHint))
            {
                parameters.Add(printObject.FilterHint);
            }
            
            // This check and the ScaleHint check use IsNullOrEmpty, so whitespace-only hints are
            // still added. The other fields skip such hints.
            if (fields.HasFlag(LantavoTechnicalLabelFields.ColorManagement) && !string.IsNullOrEmpty(printObject.ColorManagementHint))
            {
                parameters.Add(printObject.ColorManagementHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.ScaleHint) && !string.IsNullOrEmpty(printObject.ScaleHint))
            {
                parameters.Add(printObject.ScaleHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.Workstation) && !string.IsNullOrWhiteSpace(printObject.WorkstationHint))
            {
                parameters.Add(printObject.WorkstationHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.JobNumber) && !string.IsNullOrWhiteSpace(printObject.JobNumberHint))
            {
                parameters.Add(printObject.JobNumberHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.JobOwner) && !string.IsNullOrWhiteSpace(printObject.JobOwnerHint))
            {
                parameters.Add(printObject.JobOwnerHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.JobTitle) && !string.IsNullOrWhiteSpace(printObject.JobTitleHint))
            {
                parameters.Add(printObject.JobTitleHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.FileSpecificPreset) && !string.IsNullOrWhiteSpace(printObject.FileSpecificPresetHint)) 
            {
                parameters.Add(printObject.FileSpecificPresetHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.AccountingData) && !string.IsNullOrWhiteSpace(printObject.AccountingHint))
            {
                parameters.Add(printObject.AccountingHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.PageSetCopyNumber) && !string.IsNullOrWhiteSpace(printObject.PageSetCopyNumberHint))
            {
                parameters.Add(printObject.PageSetCopyNumberHint);
            }
            
            if (fields.HasFlag(LantavoTechnicalLabelFields.FileName) && !string.IsNullOrWhiteSpace(printObject.FileNameHint))
            {
                parameters.Add(printObject.FileNameHint);
            }

            return string.Join(" | ", parameters);
        }

        /// <summary>
        /// Convert a value (-100%% .. 100%) to descreen strength value (0 .. 40).
        /// </summary>
        /// <param name="value">the value to convert.</param>
        /// <returns>the corresponding descreen strength value.</returns>
        public static double DescreenValueToStrength(this double value)
        {
            // Linear mapping: -100 gives 0, 0 gives 20 and 100 gives 40. Input outside -100..100
            // is not clamped and gives results outside 0..40.
            return (value + 100.0) * 0.2;
        }

        /// <summary>
        /// Convert a LantavoRotation to a 0-360 angle value for GFF.
        /// </summary>
        /// <param name="rotation">rotation (must not be LantavoRotation.Any).</param>
        /// <returns>0-360 angle value as required by GFF.</returns>
        public static int RotationToGffAngle(this LantavoRotation rotation)
        {
            int angle;
            switch (rotation)
            {
                case LantavoRotation._0:
                    angle = 0;
                    break;
                case LantavoRotation._90:
                    angle = 90;
                    break;
                case LantavoRotation._180:
                    angle = 180;
                    break;
                case LantavoRotation._270:
                    angle = 270;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(rotation), rotation, @"Only fixed rotation values possible.");
            }
            
            // The sense of rotation is inverted for GFF: 90 becomes 270, 270 becomes 90, while 0
            // and 180 stay the same. The modulo keeps 0 at 0 instead of 360.
            return (360 - angle) % 360;
        }

        /// <summary>
        /// Convert minimum line width to pixels.
        /// </summary>
        /// <param name="postscriptMinimumLineWidth">the minimum line width setting.</param>
        /// <returns>the minimum line width in number of pixels (0 if not set).</returns>
        public static int PostscriptMinimumLineWidthToPixel(
            this LantavoPostscriptMinLineWidth postscriptMinimumLineWidth)
        {
            // Each 25 um step counts as one pixel. Any other value, including "not set", gives 0.
            switch (postscriptMinimumLineWidth)
            {
                case LantavoPostscriptMinLineWidth._25um:
                    return 1;
                case LantavoPostscriptMinLineWidth._50um:
                    return 2;
                case LantavoPostscriptMinLineWidth._75um:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Convert minimum feature size to pixels.
        /// </summary>
        /// <param name="postscriptMinimumFeatureSize">the minimum feature size setting.</param>
        /// <returns>the minimum feature size in number of pixels (0 if not set).</returns>
        public static int PostscriptMinimumFeatureSizeToPixel(
            this LantavoPostscriptMinFeatureSize postscriptMinimumFeatureSize)
        {
            switch (postscriptMinimumFeatureSize)
            {
                case LantavoPostscriptMinFeatureSize._25um:
                    return 1;
                case LantavoPostscriptMinFeatureSize._50um:
                    return 2;
                case LantavoPostscriptMinFeatureSize._75um:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Convert minimum line width to millimeters.
        /// </summary>
        /// <param name="postscriptMinimumLineWidth">the minimum line width enumeration.</param>
        /// <param name="resolution">the resolution of the stream channel.</param>
        /// <returns>the minimum line width in mm.</returns>
        public static double PostscriptMinimumLineWidthToMillimeter(this LantavoPostscriptMinLineWidth postscriptMinimumLineWidth, double resolution)
        {
            // A non-positive resolution yields 0 mm instead of calling the conversion.
            return resolution > 0 ? Convert.ToInt64(postscriptMinimumLineWidth.PostscriptMinimumLineWidthToPixel()).FromPixelToMillimeter(resolution) : 0.0;
        }

        /// <summary>
        /// Convert contrast Lab value (-10 .. +10 in tenth units) to value (0.5f to 2.0f).
        /// </summary>
        /// <param name="value">value to convert.</param>
        /// <returns>converted value.</returns>
        public static double LabGammaIndexToValue(this short value)
        {
            // The sign is flipped and the value scaled by a tenth. Example: 5 passes -0.5 to
            // ModifiedGamma2Gamma.
            return LantavoPrinterGamma.ModifiedGamma2Gamma(0.1 * -value);
        }

        /// <summary>
        /// Converts a set contrast corresponding to the current gamma curve to a relative contrast strength index where 1.5^0.1 is the 1st step.
        /// </summary>
        /// <param name="value">set contrast value of spot color  as a percent change (corresponds to the chemigram).</param>
        /// <returns>relative contrast strength index.</returns>
        public static double LabSetContrastToIndex(this double value)
        {
            const double scalefactor = 1.5;

            // Ten units give one factor of 1.5. Example: 10 gives 1.5, 0 gives 1.0 and -10 gives
            // about 0.667.
            return Math.Pow(scalefactor, 0.1 * value);
        }

        /// <summary>
        /// Calculates the black/white point a black/white point fraction.
        /// </summary>
        /// <param name="value1">black point.</param>
        /// <param name="value2">white point.</param>
        /// <param name="fraction">black or white fraction as a value between 0.0 and 1.0.</param>
        /// <returns>the fractioned black/white point.</returns>
        private static short CalculateBlackWhiteFraction(short value1, short value2, double fraction)
        {
            // This interpolates linearly from value1 toward value2. Example: 0, 255 and 0.2 give
            // 51. Math.Round rounds halves to even, so 127.5 becomes 128 and 0.5 becomes 0.
            // Convert.ToInt16 throws OverflowException for results outside the short range.
            return Convert.ToInt16(Math.Round((value1 * (1.0 - fraction)) + (value2 * fraction)));
        }

        /// <summary>
        /// Creates a fractioned LantavoRgbColorValue.
        /// </summary>
        /// <param name="colorValue1">color value 1.</param>
        /// <param name="colorValue2">color value 2.</param>
        /// <param name="fraction">the fraction to be applied.</param>
        /// <returns>the fractioned LantavoRgbColorValue.</returns>
        private static LantavoRgbColorValue CreateFractionedRgbColorValue(
            LantavoRgbColorValue colorValue1,
            LantavoRgbColorValue colorValue2,
            double fraction)
        {
            return new LantavoRgbColorValue(
                CalculateBlackWhiteFraction(colorValue1.ValueR, colorValue2.ValueR, fraction),
                CalculateBlackWhiteFraction(colorValue1.ValueG, colorValue2.ValueG, fraction),
                CalculateBlackWhiteFraction(colorValue1.ValueB, colorValue2.ValueB, fraction));
        }

        private static bool CreateFractionedBlackWhite(
            out LantavoRgbColorValue fractionedBlackRgbColorValue,
            out LantavoRgbColorValue fractionedWhiteRgbColorValue,
            LantavoColorQuad blackRgbColorQuad,
            LantavoColorQuad whiteRgbColorQuad,
            double blackFraction100based,
            double whiteFraction100based,
            LantavoRgbColorValue defaultBlackRgbColorValue,
            LantavoRgbColorValue defaultWhiteRgbColorValue)
        {
            // get composed black/white color using fraction.
            LantavoRgbColorValue blackRgbColorValue = CreateRgbColorValueFromColorQuad(blackRgbColorQuad, defaultBlackRgbColorValue);
            // Invalid quads fall back to the defaults. A null quad yields null here, which then
            // fails in CreateFractionedRgbColorValue.
            LantavoRgbColorValue whiteRgbColorValue = CreateRgbColorValueFromColorQuad(whiteRgbColorQuad, defaultWhiteRgbColorValue);

            // Fractions arrive in percent. Black moves toward white by its fraction, and white
            // moves toward black by its own fraction. Example: black 0, white 255, black fraction
            // 20 gives black 51.
            fractionedBlackRgbColorValue = CreateFractionedRgbColorValue(blackRgbColorValue, whiteRgbColorValue, blackFraction100based * 0.01);
            fractionedWhiteRgbColorValue = CreateFractionedRgbColorValue(whiteRgbColorValue, blackRgbColorValue, whiteFraction100based * 0.01);

            // to not overshoot with the fraction it's get limited here:
            // black should be not greater than 254
            // white should be not less than black value + 1 - meaning at least 1
            fractionedBlackRgbColorValue.ValueR = Math.Min((short)254, fractionedBlackRgbColorValue.ValueR);
            // These clamps keep white strictly above black on every channel. Example: black at 254
            // and white at 200 on one channel makes white 255.
            fractionedBlackRgbColorValue.ValueG = Math.Min((short)254, fractionedBlackRgbColorValue.ValueG);
            fractionedBlackRgbColorValue.ValueB = Math.Min((short)254, fractionedBlackRgbColorValue.ValueB);

            fractionedWhiteRgbColorValue.ValueR = Math.Max((short)(fractionedBlackRgbColorValue.ValueR + 1), fractionedWhiteRgbColorValue.ValueR);
            fractionedWhiteRgbColorValue.ValueG = Math.Max((short)(fractionedBlackRgbColorValue.ValueG + 1), fractionedWhiteRgbColorValue.ValueG);
            fractionedWhiteRgbColorValue.ValueB = Math.Max((short)(fractionedBlackRgbColorValue.ValueB + 1), fractionedWhiteRgbColorValue.ValueB);

            // Returns true only when either result differs from the defaults, which tells callers
            // whether any adjustment is needed.
            return !fractionedBlackRgbColorValue.ValueEquals(defaultBlackRgbColorValue, true) || !fractionedWhiteRgbColorValue.ValueEquals(defaultWhiteRgbColorValue, true);
        }
        
        /// <summary>
        /// Calculate final RGB color value of black and white points.
        /// </summary>
        /// <param name="filterBlackWhitePoint">The filter setting.</param>
        /// <returns>The fractioned RGB color value for black and white point.</returns>
        public static (bool fractionApplied, LantavoRgbColorValue blackRgbColorValue, LantavoRgbColorValue whiteRgbColorValue)
            CreateFractionedBlackWhiteColor(this LantavoFilterBlackWhitePoint filterBlackWhitePoint)
        {
            if (filterBlackWhitePoint == null)
            {
                throw new ArgumentNullException(nameof(filterBlackWhitePoint));
            }

            return (
                CreateFractionedBlackWhite(
                    out var blackRgbColorValue,
                    out var whiteRgbColorValue,
                    filterBlackWhitePoint.BlackPoint.Value,
                    filterBlackWhitePoint.WhitePoint.Value,
                    filterBlackWhitePoint.BlackPoint.Fraction,
                    filterBlackWhitePoint.WhitePoint.Fraction,
                    _pureRgbBlack,
                    _pureRgbWhite),
                blackRgbColorValue,
                whiteRgbColorValue);
        }

        /// <summary>
        /// Calculate final RGB color value of black and white points.
        /// </summary>
        /// <param name="filterSnapBlackWhite">The filter setting.</param>
        /// <returns>The fractioned RGB color value for black and white point.</returns>
        public static (bool fractionApplied, LantavoRgbColorValue blackRgbColorValue, LantavoRgbColorValue whiteRgbColorValue)
            CreateFractionedBlackWhiteColor(this LantavoFilterSnapBlackWhite filterSnapBlackWhite)
        {
            if (filterSnapBlackWhite == null)
            {
                throw new ArgumentNullException(nameof(filterSnapBlackWhite));
            }

            return (
                CreateFractionedBlackWhite(
                    out var blackRgbColorValue,
                    out var whiteRgbColorValue,
                    filterSnapBlackWhite.BlackPoint.Value,
                    filterSnapBlackWhite.WhitePoint.Value,
                    filterSnapBlackWhite.BlackPoint.Fraction,
                    filterSnapBlackWhite.WhitePoint.Fraction,
                    _pureRgbBlack,
                    _pureRgbWhite),
                blackRgbColorValue,
                whiteRgbColorValue);
        }

        private static bool CreateFractionedBlackWhite(
            out short fractionedBlackGrayValue,
            out short fractionedWhiteGrayValue,
            short blackGrayValue,
            short whiteGrayValue,
            double blackFraction100based,
            double whiteFraction100based,
            short defaultBlackGrayValue,
            short defaultWhiteGrayValue)
        {
            // get composed black/white color using fraction. If value is -1 (invalid) use default value.
            short actBlackGrayValue = blackGrayValue == -1 ? defaultBlackGrayValue : blackGrayValue;
            // A value of -1 means "not set" and is replaced by the default before interpolation.
            short actWhiteGrayValue = whiteGrayValue == -1 ? defaultWhiteGrayValue : whiteGrayValue;

            fractionedBlackGrayValue = CalculateBlackWhiteFraction(actBlackGrayValue, actWhiteGrayValue, blackFraction100based * 0.01);
            fractionedWhiteGrayValue = CalculateBlackWhiteFraction(actWhiteGrayValue, actBlackGrayValue, whiteFraction100based * 0.01);

            // Returns true when either gray point differs from 0 or 255.
            return fractionedBlackGrayValue != _preGreyBlack || fractionedWhiteGrayValue != _pureGreyWhite;
        }

        /// <summary>
        /// Calculate final gray black and white points.
        /// </summary>
        /// <param name="filterBlackWhitePoint">The filter setting.</param>
        /// <returns>The fractioned gray value for black and white point.</returns>
        public static (bool fractionApplied, short blackGrayValue, short whiteGrayValue)
            CreateFractionedBlackWhiteGray(this LantavoFilterBlackWhitePoint filterBlackWhitePoint)
        {
            if (filterBlackWhitePoint == null)
            {
                throw new ArgumentNullException(nameof(filterBlackWhitePoint));
            }

            return (
                CreateFractionedBlackWhite(
                    out var blackGrayValue,
                    out var whiteGrayValue,
                    filterBlackWhitePoint.BlackPoint.Value.Value0,
                    filterBlackWhitePoint.WhitePoint.Value.Value0,
                    filterBlackWhitePoint.BlackPoint.Fraction,
                    filterBlackWhitePoint.WhitePoint.Fraction,
                    _preGreyBlack,
                    _pureGreyWhite),
                blackGrayValue,
                whiteGrayValue);
        }

        /// <summary>
        /// Calculate final gray black and white points.
        /// </summary>
        /// <param name="filterSnapBlackWhite">The filter setting.</param>
        /// <returns>The fractioned gray value for black and white point.</returns>
        public static (bool fractionApplied, short blackGrayValue, short whiteGrayValue)
            CreateFractionedBlackWhiteGray(this LantavoFilterSnapBlackWhite filterSnapBlackWhite)
        {
            if (filterSnapBlackWhite == null)
            {
                throw new ArgumentNullException(nameof(filterSnapBlackWhite));
            }

            return (
                CreateFractionedBlackWhite(
                    out var blackGrayValue,
                    out var whiteGrayValue,
                    filterSnapBlackWhite.BlackPoint.Value.Value0,
                    filterSnapBlackWhite.WhitePoint.Value.Value0,
                    filterSnapBlackWhite.BlackPoint.Fraction,
                    filterSnapBlackWhite.WhitePoint.Fraction,
                    _preGreyBlack,
                    _pureGreyWhite),
                blackGrayValue,
                whiteGrayValue);
        }

        /// <summary>
        /// Converts a LantavoColorQuad to an LantavoRgbColorValue.
        /// </summary>
        /// <param name="colorQuad">the LantavoColorQuad to convert.</param>
        /// <param name="defaultRgbColorValue">a default if the conversion fails or is invalid.</param>
        /// <returns>an LantavoRgbColorValue with Value0 => R, Value1 => G, Value2 => B.</returns>
        public static LantavoRgbColorValue CreateRgbColorValueFromColorQuad(
            this LantavoColorQuad colorQuad,
            LantavoRgbColorValue defaultRgbColorValue)
        {
            // Null input returns null instead of throwing; callers must handle that.
            if (colorQuad == null || defaultRgbColorValue == null)
            {
                return null;
            }

            var rgbValue = new LantavoRgbColorValue(colorQuad.Value0, colorQuad.Value1, colorQuad.Value2);

            if (!rgbValue.IsValid())
            {
                // The default instance itself is returned, not a copy.
                rgbValue = defaultRgbColorValue;
            }

            return rgbValue;
        }

        /// <summary>
        /// Scales an <see cref="LantavoPixelSize"/> into a target window so the size fits completely.
        /// </summary>
        /// <param name="value">the <see cref="LantavoPixelSize"/> to scale.</param>
        /// <param name="targetWindow">The dimensions of the target window.</param>
        /// <returns>Dimensions of the scaled window.</returns>
        public static LantavoPixelSize ScaleInto(this LantavoPixelSize value, LantavoPixelSize targetWindow)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (targetWindow == null)
            {
                throw new ArgumentNullException(nameof(targetWindow));
            }

            // A zero dimension would make the scale factors divide by zero.
            if (value.Width == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), @"Width is 0");
            }

            if (value.Height == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), @"Height is 0");
            }

            double widthFactor = Convert.ToDouble(targetWindow.Width) / Convert.ToDouble(value.Width);
            double heightFactor = Convert.ToDouble(targetWindow.Height) / Convert.ToDouble(value.Height);

            // The smaller factor keeps the aspect ratio and ensures both sides fit. Example:
            // 400x200 into 100x100 uses 0.25 and gives 100x50. The result can also be larger than
            // the input when the window is bigger.
            double factor = Math.Min(widthFactor, heightFactor);

            long width = Convert.ToInt64(Math.Round(value.Width * factor));
            long height = Convert.ToInt64(Math.Round(value.Height * factor));

            return new LantavoPixelSize(width, height);
        }

        /// <summary>
        /// Computes the print resolution of the print object.
        /// </summary>
        /// <param name="printObject">tha PrintObject.</param>
        /// <returns>the print resolution.</returns>
        public static LantavoResolution GetPrintResolution(this LantavoPrintObject printObject)
        {
            if (printObject == null)
            {
                throw new ArgumentNullException(nameof(printObject));
            }

            return new LantavoResolution
            {
                HorizontalDpi = printObject.MediaPrintModeVersionPath.PrintModeVersion.ResolutionX,
                VerticalDpi = printObject.MediaPrintModeVersionPath.PrintModeVersion.ResolutionY
            };
        }

        /// <summary>
        /// Determines if a border has values.
        /// </summary>
        /// <param name="border">the border.</param>
        /// <returns>true if anything is set.</returns>
        public static bool IsAnythingSet(this LantavoMillimeterBorder border)
        {
            if (border == null)
            {
                throw new ArgumentNullException(nameof(border));
            }

            // Exact comparison: any non-zero side counts as set, however small.
            return border.Right != 0.0 || border.Left != 0.0 || border.Bottom != 0.0 || border.Top != 0.0;
        }

        /// <summary>
        /// Determines if a relative rectangle has valid values that concern fitting on a page.
        /// </summary>
        /// <param name="rectangle">the rectangle.</param>
        /// <returns>true if anything is set.</returns>
        public static bool IsAnythingSet(this LantavoRelativeRectangle rectangle)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException(nameof(rectangle));
            }

            // The identity rectangle (0,0) sized 1x1 covers the whole page and counts as unset.
            // Any other value counts as set.
            return !(rectangle.Size.Width == 1.0 && rectangle.Position.Left == 0.0 && rectangle.Size.Height == 1.0 && rectangle.Position.Top == 0.0);
        }

        /// <summary>
        /// Determines if filename, banner, timestamp etc. should be printed monochrome.
        /// </summary>
        /// <param name="printObject">the PrintObject.</param>
        /// <returns>true if should be printed monochrome.</returns>
        public static bool IsMonochrome(this LantavoPrintObject printObject)
        {
            if (printObject == null)
            {
                throw new ArgumentNullException(nameof(printObject));
            }

            // Every color mode except Color counts as monochrome.
            return printObject.PrintQualitySetting.ColorMode != LantavoColorMode.Color;
        }

        /// <summary>
        /// Computes a millimeter rectangle based on a reative rectangle with respect to a size.
        /// </summary>
        /// <param name="millimeterSize">the size.</param>
        /// <param name="relativeRectangle">the relative rectangle.</param>
        /// <returns>the millimeter rectangle.</returns>
        public static LantavoMillimeterRectangle ApplyRelativeRectangle(this LantavoMillimeterSize millimeterSize, LantavoRelativeRectangle relativeRectangle)
        {
            if (millimeterSize == null)
            {
                throw new ArgumentNullException(nameof(millimeterSize));
            }

            if (relativeRectangle == null)
            {
                throw new ArgumentNullException(nameof(relativeRectangle));
            }

            // Relative values are fractions of the size. Example: a 200x100 mm size with relative
            // (0.1, 0.2, 0.5, 0.5) gives (20, 20) sized 100x50 mm.
            return new LantavoMillimeterRectangle(
                millimeterSize.Width * relativeRectangle.Position.Left, 
                millimeterSize.Height * relativeRectangle.Position.Top, 
                millimeterSize.Width * relativeRectangle.Size.Width, 
                millimeterSize.Height * relativeRectangle.Size.Height);
        }
        
        /// <summary>
        /// Determine if RGB value is pure black.
        /// </summary>
        /// <param name="value">The RGB value.</param>
        /// <returns>True if RGB value is pure black.</returns>
        public static bool IsPureBlack(this LantavoRgbColorValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Compares against (0,0,0) using the same equality mode as the fraction check above.
            return value.ValueEquals(_pureRgbBlack, true);
        }
    }
#pragma warning restore 1591
}
