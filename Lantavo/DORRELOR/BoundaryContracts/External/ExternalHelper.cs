namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    /// Helpers for writing external data into texts such as trace lines.
    /// </summary>
    internal static class ExternalHelper
    {
        /// <summary>
        /// Gets a text for a secret that tells whether it is set, without showing it.
        /// </summary>
        /// <param name="secret">The secret, e.g. a PIN.</param>
        /// <returns>"null", "empty" or as many '*' as the secret has characters.</returns>
        public static string SecretStringToString(string? secret)
        {
            if (secret == null)
            {
                return "null";
            }
            return secret.Length == 0 ? "empty" : new string('*', secret.Length);
        }
    }
}
