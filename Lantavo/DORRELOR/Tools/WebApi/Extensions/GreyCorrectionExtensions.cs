/*
 * Compares and copies a GreyCorrection by handing its Value to that type's own ValueEquals and
 * UpdateValues extensions, after dealing with nulls on both the wrapper and Value.
 */
using DORRELOR.BoundaryContracts.GraphicEngines;

using System;


#nullable enable
namespace DORRELOR.Tools.WebApi.Extensions
{
    public static class GreyCorrectionExtensions
    {
        public static bool ValueEquals(this GreyCorrection current, GreyCorrection other)
        {
            // Unlike ColorQuadExtensions.ValueEquals, two null references count as equal here.
            if (current is null && other is null)
            {
                return true;
            }

            if (current is null || other is null)
            {
                return false;
            }

            if (ReferenceEquals(other, current))
            {
                return true;
            }

            if (other.GetType() != current.GetType())
            {
                return false;
            }

            // The Values must be both null or both set; when set, equality is decided by Value's
            // own ValueEquals.
            if (current.Value is null != other.Value is null || (current.Value is not null && !current.Value.ValueEquals(other.Value)))
            {
                return false;
            }

            return true;
        }

        public static void UpdateValues(this GreyCorrection target, GreyCorrection source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (target is null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // Both Values must exist because the copy happens inside the existing target.Value
            // instead of replacing it; the exception message is only the property name.
            if (target.Value is null)
            {
                throw new ArgumentException(nameof(target.Value));
            }

            if (source.Value is null)
            {
                throw new ArgumentException(nameof(source.Value));
            }
            target.Value.UpdateValues(source.Value);
        }
    }
}
