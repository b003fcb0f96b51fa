/*
 * Generic horizontal and vertical pair of value types, both marked Required for data-annotation
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace DORRELOR.BoundaryContracts.External
{
    public class PairValue<T>
        where T : struct
    {
        [Required]
        public T Horizontal { get; set; }

        [Required]
        public T Vertical { get; set; }

        /// <summary>
        /// Uses the invariant culture, so Horizontal 1.5 and Vertical 2 give "Horizontal=1.5,
        /// Vertical=2" on any locale.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}={1}, {2}={3}", nameof(Horizontal), Horizontal, nameof(Vertical), Vertical);
        }
    }
}
