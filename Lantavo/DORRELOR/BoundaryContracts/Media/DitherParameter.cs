using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Media;

/// <summary>
/// Defines the parameter for the dithering process.
/// </summary>
public class DitherParameter
{
    /// <summary>
    /// Created on construction so it is never null by default; every other reference-typed tuple
    /// here starts as null.
    /// </summary>
    public Resolution Resolution { get; set; } = new();

    /// <summary>
    /// Setting decides whether or not black single pixels are used instead of color pixels.
    /// </summary>
    public bool KeepBlack { get; set; }

    /// <summary>
    /// Setting decides whether or not grey tones are compensated for better results.
    /// </summary>
    public bool CompensateGrey { get; set; }

    /// <summary>
    /// Setting to decide whether or not the darkest black pixel should be search and use on sheet.
    /// </summary>
    public bool FindDarkestBlack { get; set; }

    /// <summary>
    /// With this setting the maximum sum of inks over all channels CMYK can be limited.
    /// </summary>
    public double CmykLimit { get; set; }

    /// <summary>
    /// With this setting the inking in the areas of white-black transition may be increased per channel.
    /// </summary>
    public CmyFloatTuple CmykColorEnlarge { get; set; }

    /// <summary>
    /// With these settings the maximum inking for gray color tone without CMY and black only inking may be set per channel.
    /// This is also applied for the color InkScan ?!
    /// </summary>
    public CmykFloatTuple CmykGrayLimit { get; set; }

    /// <summary>
    /// If not extended, the contrast is increased between white and black.
    /// </summary>
    public bool TertiaryExtendedActive { get; set; }

    /// <summary>
    /// Setting to symmetrized over a line of black colored pixels (so that expanded ink may be overprinted) adding color to black lines.
    /// </summary>
    public CmyFloatTuple CmykBlackEnlarge { get; set; }

    /// <summary>
    /// Black and colour start values for the shift; the limits for them come from
    /// DitherModeOptions.ShiftStart.
    /// </summary>
    public BlackColorFloatTuple ShiftStart { get; set; }

    /// <summary>
    /// This setting enables more tonal levels in the shadow. This has the disadvantage that mountain peaks become visible in the image.
    /// Shift start values...
    /// </summary>
    public BlackColorFloatTuple ShiftStartBlackOnly { get; set; }

    /// <summary>
    /// Around 30% grey and Around 0% white the heavy printing of colors in multiple layers is started from.
    /// </summary>
    public BlackColorFloatTuple TertiaryWidth { get; set; }

    /// <summary>
    /// This factor determines the strength of the weighting function.
    /// This setting controls the prioritization of the actual dither process
    /// to be made for the dispersion of ink drops
    /// and the error compensation
    /// about what was allocated in the hotspot algorithm.
    /// </summary>
    public double MaxWeight { get; set; }

    /// <summary>
    /// Setting at which tone value the weighting function should start from 0.0f.
    /// </summary>
    public double StartWeight { get; set; }

    /// <summary>
    ///Setting in which tone value the weighting function should end to be 1.0f.
    /// </summary>
    public double StopWeight { get; set; }

    /// <summary>
    /// This setting controls for each channel separately the exponent in the weighting function.
    /// Can be used as white reduction.
    /// The exponents are sensitive values, the control of the weighting function accordingly.
    /// </summary>
    public BlackColorFloatTuple WeightingFunctionExponent { get; set; }

    /// <summary>
    /// With this setting the maximum ink sum for CMY and black only areas may be set.
    /// </summary>
    public CmykFloatTuple CmykGrayLimitBlackOnly { get; set; }

    /// <summary>
    /// Setting to adapt the maximum black (dark) ink to dark pixel image areas for preserving the vividness and contrast without clippings.
    /// </summary>
    public bool CalculateMaximumBlack { get; set; }

    /// <summary>
    ///                   !!Under testing!!
    /// Use an advanced approach for the dithering on rainbow printing for the inking output.
    /// This setting is meant to use in case of a printer configuration with overchromia cyan.
    /// </summary>
    public bool UseNewSeparationMode { get; set; }

    /// <summary>
    /// Setting to define a new gamma for the calibration to shift the algorithm for inking and image appearance in at lower or higher tone values.
    /// </summary>
    public double Gamma { get; set; }

    /// <summary>
    /// Setting to choose between several options to influence the inking for the calibration.
    /// </summary>
    public GammaFunction GammaFunction { get; set; }

    /// <summary>
    /// Setting to limit the maximum black (dark) inking on sheet to prevent too dark and unwanted colored areas.
    /// </summary>
    public double InkMax { get; set; }

    /// <summary>
    /// This setting controls the alignment of the angles of the channels in the 3-colored areas.
    /// </summary>
    public CmykFloatTuple RainbowAngle { get; set; }

    /// <summary>
    /// This setting controls the screen frequency (line per inch) for the calibration of any printer output rendering resolution profile.
    /// </summary>
    public double Lpi { get; set; }

    /// <summary>
    /// Contray to overdot technique for 3-colored areas the cluster of any size will be on the raster of the printer.
    /// </summary>
    public bool ClusterOnRaster { get; set; }

    /// <summary>
    /// Number of ink drops per tone value in every dither matrix for all output printer render resolution profiles.
    /// </summary>
    public int NumberOfMicroClusters { get; set; }

    /// <summary>
    /// Parameter to control R determines how cyan and  magenta are balanced  and radiation at Dsflat. Cyan in its relative
    /// position on the front or behind the magenta has an effect on the result of the ratio.
    /// Each setting is automatically derived from the measurement and inking results014 and no direct validation pairs available.
    /// </summary>
    public bool CmykLinearizationInRainbow { get; set; }

    /// <summary>
    /// Defines how many levels (gray values 0-255) the black / white points have to overlap to achieve the calibration.
    /// The range of 0-0.5 corresponds to  0-255 tone values.
    /// </summary>
    public BlackColorFloatTuple Overlap { get; set; }

    /// <summary>
    /// Linearization.
    /// Area ratio model and Y-Nielsen correction
    /// </summary>
    public OverlapMethod OverlapMethod { get; set; }

    /// <summary>
    /// Does nothing at actual render process. Do not use.
    /// </summary>
    public bool UseOnlyBlackAtLineBorder { get; set; }

    /// <summary>
    /// Setting to enhance the image contrast of the print.
    /// The true ImageEnhancement is calculated like this: (model.ImageEnhancement-iTertiaryCount[3]/2)*1/(iTertiaryCount[3]+1) == Test Code
    /// </summary>
    public int ImageEnhancement { get; set; }

    /// <summary>
    /// The rendering resolution dpi value, which will be used to alter the LPI.
    /// </summary>
    public int RenderDpi { get; set; }
}
