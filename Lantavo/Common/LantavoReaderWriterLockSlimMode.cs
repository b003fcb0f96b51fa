namespace De.Lantavo.Common
{
    /// <summary>
    /// The modes a <see cref="System.Threading.ReaderWriterLockSlim"/> can be entered in.
    /// </summary>
    public enum LantavoReaderWriterLockSlimMode
    {
        /// <summary>
        /// Read mode, shared with other readers.
        /// </summary>
        Read,

        /// <summary>
        /// Upgradeable read mode, shared with readers, one at a time.
        /// </summary>
        Upgradeable,

        /// <summary>
        /// Write mode, exclusive.
        /// </summary>
        Write,
    }
}
