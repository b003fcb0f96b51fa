namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How local files may be passed from clients to the server.
    /// </summary>
    public enum LantavoLocalFileTransmissionMode
    {
        /// <summary>
        /// The server reads the file from where the client has it.
        /// </summary>
        UseOriginalLocation,
    }
}
