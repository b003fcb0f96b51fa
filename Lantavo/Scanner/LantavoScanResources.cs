namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Texts of the scan service's messages.
    /// </summary>
    public static class LantavoScanResources
    {
        /// <summary>
        /// {0} is the state the method needs, {1} the current state.
        /// </summary>
        public static string MethodCalledInWrongState => "Method called in wrong state (expected: {0}, actual: {1}).";
    }
}
