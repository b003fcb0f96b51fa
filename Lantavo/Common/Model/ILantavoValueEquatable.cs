namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Compares objects by their values.
    /// </summary>
    /// <typeparam name="T">The type compared.</typeparam>
    public interface ILantavoValueEquatable<in T>
    {
        /// <summary>
        /// Tells whether the other object holds the same values.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <param name="ignoreId">if set to <c>true</c> the ids are not compared.</param>
        /// <returns><c>true</c> if the values are equal.</returns>
        bool ValueEquals(T other, bool ignoreId);
    }
}
