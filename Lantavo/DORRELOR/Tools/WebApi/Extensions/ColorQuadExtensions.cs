/*
 * Compares and copies a ColorQuad over its four values Value0 to Value3, either returning whether
 * they all match or overwriting one instance's values with another's.
 */
using DORRELOR.BoundaryContracts.GraphicEngines;

using System;


#nullable enable
namespace DORRELOR.Tools.WebApi.Extensions
{
    public static class ColorQuadExtensions
    {
        public static bool ValueEquals(this ColorQuad current, ColorQuad other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(other, current))
            {
                return true;
            }

            // Only instances of the exact same runtime type can be equal, so a derived type never
            // equals its base type here.
            if (other.GetType() != current.GetType())
            {
                return false;
            }

            if (current.Value0 != other.Value0)
            {
                return false;
            }

            if (current.Value1 != other.Value1)
            {
                return false;
            }

            if (current.Value2 != other.Value2)
            {
                return false;
            }

            if (current.Value3 != other.Value3)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites the target's values in place, so the target keeps its identity and every
        /// holder of it sees the new values; source is checked before target.
        /// </summary>
        public static void UpdateValues(this ColorQuad target, ColorQuad source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (target is null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            target.Value0 = source.Value0;
            target.Value1 = source.Value1;
            target.Value2 = source.Value2;
            target.Value3 = source.Value3;
        }
    }
}
