using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Init reply with graphics data.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyGraphicsDataInit : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the data format.
        /// </summary>
        /// <value>The data format.</value>
        [DataMember]
        public LantavoGraphicsDataFormat DataFormat { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyGraphicsDataInit"/> class.
        /// </summary>
        /// <param name="dataFormat">The data format.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyGraphicsDataInit(LantavoGraphicsDataFormat dataFormat, Guid info)
            : base(info)
        {
            // The format is stored unchanged.
            DataFormat = dataFormat;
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
            // DataFormat is formatted through its own ToString.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", DataFormat={0}", DataFormat);
        }

        #endregion
    }
}
