using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.Tools.WebApi.Extensions;

using System;
using System.Collections.Generic;
using System.Linq;

namespace De.Lantavo.Client.PresetAdministration
{
    /// <summary>Provides extension methods for handling <see cref="FilterChain" />, <see cref="MillimeterBorder" />, <see cref="MillimeterSize" />, <see cref="RelativeRectangle" />.</summary> 
    public static class PresetExtensions
    {
        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other <see cref="ColorQuad" />.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ValueEquals(this ColorQuad value, ColorQuad other)
        {
            // The receiver must not be null. A null other is simply unequal rather than an error.
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.Value0 == other.Value0
                && value.Value1 == other.Value1
                && value.Value2 == other.Value2
                && value.Value3 == other.Value3;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="current">The current <see cref="RelativeRectangle" />.</param>
        /// <param name="other">The other <see cref="RelativeRectangle" />.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        public static bool ValueEquals(this RelativeRectangle current, RelativeRectangle other)
        {
            // Unlike the other equality helpers, this one accepts a null receiver. Two nulls are
            // equal, and null against an instance is false, with no exception thrown.
            if (ReferenceEquals(other, current))
                return true;

            // check current
            if (current is null)
                return false;

            // check other
            if (other is null)
                return false;

            // Values of different runtime types are never equal, even when the four fields match.
            if (other.GetType() != current.GetType())
                return false;

            // compare values
            return current.Height == other.Height
                && current.Width == other.Width
                && current.Left == other.Left
                && current.Top == other.Top;
        }

        /// <summary>
        /// Updates the values of the target <see cref="RelativeRectangle" />
        /// from the source one.
        /// </summary>
        /// <param name="target">The target instance.</param>
        /// <param name="source">The source instance.</param>
        public static void UpdateValues(this RelativeRectangle target, RelativeRectangle source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            // Plain field copy with no checks; any combination of sizes and positions is accepted
            // unchanged.
            target.Height = source.Height;
            target.Width = source.Width;
            target.Left = source.Left;
            target.Top = source.Top;
        }

        /// <summary>
        /// Performs equal with <paramref name="other"/>.
        /// </summary>
        /// <param name="value">The <see cref="MillimeterBorder"/>.</param>
        /// <param name="other">The <see cref="MillimeterBorder"/>.</param>
        /// <returns><c>true</c> if both values are equal, otherwise <c>false</c>.</returns>
        public static bool ValueEquals(this MillimeterBorder value, MillimeterBorder other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            // This uses == where the sibling methods use "is null". If MillimeterBorder overloads
            // ==, that operator decides this check.
            if (other == null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.Top == other.Top
                && value.Bottom == other.Bottom
                && value.Left == other.Left
                && value.Right == other.Right;
        }

        /// <summary>
        /// Updates the values of <paramref name="target" />
        /// from <paramref name="source" />.
        /// </summary>
        /// <param name="target">The target <see cref="MillimeterBorder" />.</param>
        /// <param name="source">The source <see cref="MillimeterBorder" />.</param>
        public static void UpdateValues(this MillimeterBorder target, MillimeterBorder source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            // Each field is assigned one by one, so target and source may be the same instance
            // without any effect.
            target.Right = source.Right;
            target.Bottom = source.Bottom;
            target.Left = source.Left;
            target.Top = source.Top;
        }

        /// <summary>
        /// Performs equal with <paramref name="other"/>.
        /// </summary>
        /// <param name="value">The reference <see cref="MillimeterSize"/>.</param>
        /// <param name="other">The <see cref="MillimeterSize"/> to compare.</param>
        /// <returns><c>true</c> if both values are equal, otherwise <c>false</c>.</returns>
        public static bool ValueEquals(this MillimeterSize value, MillimeterSize other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            // This uses == rather than "is null", so any == overload on MillimeterSize applies
            // here.
            if (other == null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.Width == other.Width
                && value.Height == other.Height;
        }

        /// <summary>
        /// Updates the values of <paramref name="target" />
        /// from <paramref name="source"/>.
        /// </summary>
        /// <param name="target">The target instance.</param>
        /// <param name="source">The source instance.</param>
        public static void UpdateValues(this MillimeterSize target, MillimeterSize source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            target.Height = source.Height;
            target.Width = source.Width;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterChain value, FilterChain other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            // update all values   
            value.AutoThreshold.UpdateFrom(other.AutoThreshold);
            value.BlackWhitePoint.UpdateFrom(other.BlackWhitePoint);
            value.ColorExchange.UpdateFrom(other.ColorExchange);
            value.GammaAdjust.UpdateFrom(other.GammaAdjust);
            value.GreyCorrection.UpdateFrom(other.GreyCorrection);
            value.ModifyMonochrome.UpdateFrom(other.ModifyMonochrome);
            value.SharpSmooth.UpdateFrom(other.SharpSmooth);
            value.SnapBlackWhite.UpdateFrom(other.SnapBlackWhite);
            value.SnapGrey.UpdateFrom(other.SnapGrey);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterSnapGrey value, FilterSnapGrey other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.InputSaturationLow = other.InputSaturationLow;
            value.InputSaturationHigh = other.InputSaturationHigh;
            value.OutputSaturationLow = other.OutputSaturationLow;
            value.OutputSaturationHigh = other.OutputSaturationHigh;
            value.OutputSaturationMaximum = other.OutputSaturationMaximum;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterSnapBlackWhite value, FilterSnapBlackWhite other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            // Both points must be non-null on both sides. A null throws after earlier fields may
            // already have been copied.
            value.BlackPoint.UpdateFrom(other.BlackPoint);
            value.WhitePoint.UpdateFrom(other.WhitePoint);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterSharpSmooth value, FilterSharpSmooth other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.FilterRadius = other.FilterRadius;
            value.Mode = other.Mode;
            value.SharpValue = other.SharpValue;
            value.GreySteered = other.GreySteered;
            value.DescreenMode = other.DescreenMode;
            value.SimpleGrey = other.SimpleGrey;
            value.RgbClampMode = other.RgbClampMode;
            value.SmoothValue = other.SmoothValue;
            value.PrimalTransfer = other.PrimalTransfer;

            value.AdaptiveSmoothLevel = other.AdaptiveSmoothLevel;
            value.AdaptiveSmoothLimit = other.AdaptiveSmoothLimit;
            value.AdaptiveSharpLevel = other.AdaptiveSharpLevel;
            value.AdaptiveSharpLimit = other.AdaptiveSharpLimit;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterModifyMonochrome value, FilterModifyMonochrome other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Invert = other.Invert;

            // Copied in place, so HoleFilling and Despeckle must exist on both sides.
            value.HoleFilling.UpdateFrom(other.HoleFilling);
            value.Despeckle.UpdateFrom(other.Despeckle);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this DespeckleSettings value, DespeckleSettings other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Active = other.Active;
            value.AllPixelNeighbors = other.AllPixelNeighbors;
            value.FilterSize = other.FilterSize;
            value.RelativeAreaSize = other.RelativeAreaSize;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterGreyCorrection value, FilterGreyCorrection other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Active = other.Active;

            // check collection
            if (value.GreyCorrections is null)
                value.GreyCorrections = new List<GreyCorrection>();
            else value.GreyCorrections.Clear();

            // check the source collection          
            if (other.GreyCorrections != null)
            {
                // add all items from source collection
                foreach (var item in other.GreyCorrections)
                    if (item != null)
                    {
                        // A new GreyCorrection must carry a non-null Value, because the copy call
                        // below writes into it.
                        var toAdd = new GreyCorrection();
                        toAdd.UpdateFrom(item);
                        value.GreyCorrections.Add(toAdd);
                    }
            }
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this GreyCorrection value, GreyCorrection other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            // Value is copied in place rather than assigned, so the target's existing ColorQuad
            // instance is kept. Both Value objects must be non-null or the call throws.
            value.Value.UpdateFrom(other.Value);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterGammaAdjust value, FilterGammaAdjust other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Brightness = other.Brightness;
            value.GammaBlueYellow = other.GammaBlueYellow;
            value.GammaGreenRed = other.GammaGreenRed;
            // Gamma and Saturation are copied into the existing objects, so neither may be null on
            // either side.
            value.Gamma.UpdateFrom(other.Gamma);
            value.GammaIsCmy = other.GammaIsCmy;
            value.Saturation.UpdateFrom(other.Saturation);
            value.Contrast = other.Contrast;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this LabSaturation value, LabSaturation other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.GammaAMinus = other.GammaAMinus;
            value.GammaAPlus = other.GammaAPlus;
            value.GammaBMinus = other.GammaBMinus;
            value.GammaBPlus = other.GammaBPlus;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FloatQuad value, FloatQuad other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Value0 = other.Value0;
            value.Value1 = other.Value1;
            value.Value2 = other.Value2;
            value.Value3 = other.Value3;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterColorExchange value, FilterColorExchange other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Active = other.Active;

            // check collection
            if (value.ColorExchanges is null)
                value.ColorExchanges = new List<ColorExchange>();
            else value.ColorExchanges.Clear();

            // check the source collection          
            if (other.ColorExchanges != null)
            {
                // add all items from source collection
                foreach (var item in other.ColorExchanges)
                    if (item != null)
                    {
                        // A new ColorExchange must carry non-null SourceColor and TargetColor,
                        // because the copy below fills them in place.
                        var toAdd = new ColorExchange();
                        toAdd.UpdateFrom(item);
                        value.ColorExchanges.Add(toAdd);
                    }
            }
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this ColorExchange value, ColorExchange other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.ExchangeRadius = other.ExchangeRadius;

            // The colours are copied into the target's existing objects. A null colour on either
            // side throws ArgumentNullException.
            value.SourceColor.UpdateFrom(other.SourceColor);
            value.TargetColor.UpdateFrom(other.TargetColor);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this LabColorValue value, LabColorValue other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.ValueL = other.ValueL;
            value.ValueA = other.ValueA;
            value.ValueB = other.ValueB;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterAutoThreshold value, FilterAutoThreshold other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Active = other.Active;
            value.Radius = other.Radius;
            value.RadiusIsPixel = other.RadiusIsPixel;
            value.Offset = other.Offset;
            value.ChopBlack = other.ChopBlack;
            value.ChopWhite = other.ChopWhite;
            value.MaximumBlack = other.MaximumBlack;
            value.MinimumWhite = other.MinimumWhite;
            value.DifferenceFactor = other.DifferenceFactor;
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this FilterBlackWhitePoint value, FilterBlackWhitePoint other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.KeepSaturation = other.KeepSaturation;

            // The points are copied in place and must be non-null. KeepSaturation above is already
            // written if either point is null.
            value.BlackPoint.UpdateFrom(other.BlackPoint);
            value.WhitePoint.UpdateFrom(other.WhitePoint);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this BlackWhitePointSettings value, BlackWhitePointSettings other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.IsAdaptive = other.IsAdaptive;
            value.IsColorized = other.IsColorized;
            value.Fraction = other.Fraction;

            // Value is copied into the existing quad. This copy includes every field whatever
            // IsAdaptive is, although the comparison ignores some of them.
            value.Value.UpdateFrom(other.Value);
        }

        /// <summary>
        /// Updates the values of the <paramref name="value" /> from <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        public static void UpdateFrom(this ColorQuad value, ColorQuad other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            value.Value0 = other.Value0;
            value.Value1 = other.Value1;
            value.Value2 = other.Value2;
            value.Value3 = other.Value3;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        public static bool ContentEquals(this FilterChain value, FilterChain other)
        {
            // The receiver must not be null. A null other simply makes the chains unequal.
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check all 
            if (!value.AutoThreshold.ContentEquals(other.AutoThreshold))
                return false;

            if (!value.BlackWhitePoint.ContentEquals(other.BlackWhitePoint))
                return false;

            if (!value.ColorExchange.ContentEquals(other.ColorExchange))
                return false;

            if (!value.GammaAdjust.ContentEquals(other.GammaAdjust))
                return false;

            if (!value.GreyCorrection.ContentEquals(other.GreyCorrection))
                return false;

            if (!value.ModifyMonochrome.ContentEquals(other.ModifyMonochrome))
                return false;

            if (!value.SharpSmooth.ContentEquals(other.SharpSmooth))
                return false;

            if (!value.SnapBlackWhite.ContentEquals(other.SnapBlackWhite))
                return false;

            if (!value.SnapGrey.ContentEquals(other.SnapGrey))
                return false;

            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        public static bool ContentEquals(this FilterAutoThreshold value, FilterAutoThreshold other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check active
            if (value.Active != other.Active)
                return false;
            // The threshold parameters are only compared when the filter is active. Two inactive
            // filters are equal whatever their other values are.
            if (value.Active)
            {
                // compare values
                if (value.Radius != other.Radius)
                    return false;
                if (value.RadiusIsPixel != other.RadiusIsPixel)
                    return false;

                if (value.Offset != other.Offset)
                    return false;

                if (value.ChopBlack != other.ChopBlack)
                    return false;
                if (value.ChopWhite != other.ChopWhite)
                    return false;
                if (value.MaximumBlack != other.MaximumBlack)
                    return false;
                if (value.MinimumWhite != other.MinimumWhite)
                    return false;
                if (value.DifferenceFactor != other.DifferenceFactor)
                    return false;
            }

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterBlackWhitePoint value, FilterBlackWhitePoint other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // keep saturation
            if (value.KeepSaturation != other.KeepSaturation)
                return false;

            // check black and white point
            if (!(value.BlackPoint is null ? other.BlackPoint is null : value.BlackPoint.ContentEquals(other.BlackPoint)))
                return false;
            if (!(value.WhitePoint is null ? other.WhitePoint is null : value.WhitePoint.ContentEquals(other.WhitePoint)))
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this BlackWhitePointSettings value, BlackWhitePointSettings other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // is adaptive
            if (value.IsAdaptive != other.IsAdaptive)
                return false;
            // For adaptive settings only IsColorized is compared and Value is ignored. For fixed
            // settings only Value is compared and IsColorized is ignored. Fraction is compared in
            // both cases.
            if (value.IsAdaptive)
            {
                // is colorized
                if (value.IsColorized != other.IsColorized)
                    return false;
            }
            else
            {
                // check values
                if (!(value.Value is null ? other.Value is null : value.Value.ValueEquals(other.Value)))
                    return false;
            }

            // check fraction
            if (value.Fraction != other.Fraction)
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal with <paramref name="other"/>.
        /// </summary>
        /// <param name="value">The reference <see cref="BlackWhitePointSettings"/>.</param>
        /// <param name="other">The <see cref="BlackWhitePointSettings"/> to compare.</param>
        /// <returns><c>true</c> if both values are equal, otherwise <c>false</c>.</returns>
        private static bool ValueEquals(this BlackWhitePointSettings value, BlackWhitePointSettings other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // is adaptive
            if (value.IsAdaptive != other.IsAdaptive)
                return false;
            // is colorized
            if (value.IsColorized != other.IsColorized)
                return false;

            // check values
            if (!(value.Value is null ? other.Value is null : value.Value.ValueEquals(other.Value)))
                return false;

            // check fraction
            if (value.Fraction != other.Fraction)
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterGammaAdjust value, FilterGammaAdjust other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check scalar values
            if (value.Brightness != other.Brightness)
                return false;

            if (value.GammaBlueYellow != other.GammaBlueYellow)
                return false;

            if (value.GammaGreenRed != other.GammaGreenRed)
                return false;

            if (value.Contrast != other.Contrast)
                return false;

            if (value.GammaIsCmy != other.GammaIsCmy)
                return false;

            // check gamma quad
            if (!(value.Gamma is null ? other.Gamma is null : value.Gamma.ContentEquals(other.Gamma)))
                return false;

            // check saturation
            if (!(value.Saturation is null ? other.Saturation is null : value.Saturation.ContentEquals(other.Saturation)))
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FloatQuad value, FloatQuad other)
        {

            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.Value0 == other.Value0
                && value.Value1 == other.Value1
                && value.Value2 == other.Value2
                && value.Value3 == other.Value3;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this LabSaturation value, LabSaturation other)
        {

            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.GammaBMinus == other.GammaBMinus
                && value.GammaBPlus == other.GammaBPlus
                && value.GammaAMinus == other.GammaAMinus
                && value.GammaAPlus == other.GammaAPlus;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterModifyMonochrome value, FilterModifyMonochrome other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check invert
            if (value.Invert != other.Invert)
                return false;

            // check filters
            if (!(value.HoleFilling is null ? other.HoleFilling is null : value.HoleFilling.ContentEquals(other.HoleFilling)))
                return false;

            if (!(value.Despeckle is null ? other.Despeckle is null : value.Despeckle.ContentEquals(other.Despeckle)))
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this DespeckleSettings value, DespeckleSettings other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check active
            if (value.Active != other.Active)
                return false;
            // Despeckle parameters only count when active. Inactive settings with different sizes
            // still compare equal.
            if (value.Active)
            {
                if (value.AllPixelNeighbors != other.AllPixelNeighbors)
                    return false;
                if (value.FilterSize != other.FilterSize)
                    return false;
                if (value.RelativeAreaSize != other.RelativeAreaSize)
                    return false;
            }

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterSharpSmooth value, FilterSharpSmooth other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check mode
            if (value.Mode != other.Mode)
                return false;

            // Only the values that belong to the current mode are compared. For example, two Sharp
            // settings with different SmoothValue are still equal. A mode without a case here adds
            // no check of its own.
            switch (value.Mode)
            {
                case SharpSmoothMode.Sharp:
                    if (value.SharpValue != other.SharpValue)
                        return false;
                    break;
                case SharpSmoothMode.Smooth:
                    if (value.SmoothValue != other.SmoothValue)
                        return false;
                    break;
                case SharpSmoothMode.AdaptiveSharpSmooth:
                    if (value.AdaptiveSharpLevel != other.AdaptiveSharpLevel)
                        return false;
                    if (value.AdaptiveSharpLimit != other.AdaptiveSharpLimit)
                        return false;
                    if (value.AdaptiveSmoothLevel != other.AdaptiveSmoothLevel)
                        return false;
                    if (value.AdaptiveSmoothLimit != other.AdaptiveSmoothLimit)
                        return false;
                    break;
            }

            // The shared parameters are ignored when the mode is NoMode, so two NoMode settings always
            // compare equal at this point.
            if (value.Mode != SharpSmoothMode.NoMode)
            {
                if (value.FilterRadius != other.FilterRadius)
                    return false;
                if (value.GreySteered != other.GreySteered)
                    return false;
                if (value.SimpleGrey != other.SimpleGrey)
                    return false;
                if (value.RgbClampMode != other.RgbClampMode)
                    return false;
                if (value.PrimalTransfer != other.PrimalTransfer)
                    return false;
                if (value.DescreenMode != other.DescreenMode)
                    return false;
            }

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterSnapGrey value, FilterSnapGrey other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.InputSaturationHigh == other.InputSaturationHigh
                && value.InputSaturationLow == other.InputSaturationLow
                && value.OutputSaturationHigh == other.OutputSaturationHigh
                && value.OutputSaturationLow == other.OutputSaturationLow
                && value.OutputSaturationMaximum == other.OutputSaturationMaximum;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterSnapBlackWhite value, FilterSnapBlackWhite other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check all points
            if (!(value.BlackPoint is null ? other.BlackPoint is null : value.BlackPoint.ContentEquals(other.BlackPoint)))
                return false;

            if (!(value.WhitePoint is null ? other.WhitePoint is null : value.WhitePoint.ContentEquals(other.WhitePoint)))
                return false;

            // Checked again with the stricter value comparison, which also requires IsColorized to
            // match. ContentEquals above ignores IsColorized when IsAdaptive is false and ignores
            // Value when it is true, so two settings can pass that check and still fail here.
            // Together the two checks compare every field.
            if (!(value.BlackPoint is null ? other.BlackPoint is null : value.BlackPoint.ValueEquals(other.BlackPoint)))
                return false;

            if (!(value.WhitePoint is null ? other.WhitePoint is null : value.WhitePoint.ValueEquals(other.WhitePoint)))
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterGreyCorrection value, FilterGreyCorrection other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check active
            if (value.Active != other.Active)
                return false;
            // When both are inactive, the correction lists are ignored, so inactive filters with
            // different lists still count as equal.
            if (value.Active)
            {
                // check collection
                if (!(value.GreyCorrections is null ? other.GreyCorrections is null : value.GreyCorrections.ValueEqualsItemWise(other.GreyCorrections, ValueEquals)))
                    return false;
            }
            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ValueEquals(this GreyCorrection value, GreyCorrection other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check value
            return value.Value.ValueEquals(other.Value);
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ContentEquals(this FilterColorExchange value, FilterColorExchange other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check active
            if (value.Active != other.Active)
                return false;
            // When both are inactive, the exchange lists are ignored, so inactive filters with
            // different lists still count as equal.
            if (value.Active)
            {
                // check collection
                if (!(value.ColorExchanges is null ? other.ColorExchanges is null : value.ColorExchanges.ValueEqualsItemWise(other.ColorExchanges, ValueEquals)))
                    return false;
            }

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ValueEquals(this ColorExchange value, ColorExchange other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // check colors
            if (!value.SourceColor.ValueEquals(other.SourceColor))
                return false;
            if (!value.TargetColor.ValueEquals(other.TargetColor))
                return false;

            // check values
            if (value.ExchangeRadius != other.ExchangeRadius)
                return false;

            // all is equal
            return true;
        }

        /// <summary>
        /// Performs equal against <paramref name="other" />.
        /// </summary>
        /// <param name="value">The current instance.</param>
        /// <param name="other">The other instance.</param>
        /// <returns><c>true</c> if both objects are equal, otherwise <c>false</c>.</returns>
        private static bool ValueEquals(this LabColorValue value, LabColorValue other)
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            if (other is null)
                return false;
            if (ReferenceEquals(other, value))
                return true;

            // compare values
            return value.ValueA == other.ValueA
                && value.ValueB == other.ValueB
                && value.ValueL == other.ValueL;
        }
    }
}
