using System;
using System.Globalization;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Reply with graphics data.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyGraphicsData : LantavoIpcCommandBase
    {
        /// <summary>
        /// A field rather than a property, reached through GetData, so the array is not exposed as
        /// a settable property; it is still serialized.
        /// </summary>
        [DataMember]
        private byte[] _data;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        public byte[] GetData()
        {
            // Returns the stored array itself, so changes made by the caller show in this message.
            return _data;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is last command.
        /// </summary>
        /// <value><c>true</c> if this instance is last command; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool EndOfData { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyGraphicsData"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="endOfData">if set to <c>true</c> [end of data].</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyGraphicsData(byte[] data, bool endOfData, Guid info)
            : base(info)
        {
            // Data may be null; ToString prints it as <na>.
            _data = data;
            EndOfData = endOfData;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Only the length is printed, so large buffers do not flood the log.
            return base.ToString() + ", Data.Length=" + (_data == null
                ? "<na>"
                : _data.Length.ToString(CultureInfo.InvariantCulture));
        }
        #endregion
    }
}
