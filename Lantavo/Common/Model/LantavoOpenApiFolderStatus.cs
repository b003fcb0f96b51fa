namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The folder status as the Open API reports it.
    /// </summary>
    public class LantavoOpenApiFolderStatus
    {
        /// <summary>
        /// Gets or sets the error code1.
        /// </summary>
        public byte ErrorCode1 { get; set; }

        /// <summary>
        /// Gets or sets the error code2.
        /// </summary>
        public byte ErrorCode2 { get; set; }

        /// <summary>
        /// Gets or sets the error code3.
        /// </summary>
        public LantavoOpenApiFolderComponent ErrorCode3 { get; set; }

        /// <summary>
        /// Gets or sets the online.
        /// </summary>
        public LantavoOpenApiFolderOnline Online { get; set; }

        /// <summary>
        /// Gets or sets the full.
        /// </summary>
        public LantavoOpenApiFolderFull Full { get; set; }

        /// <summary>
        /// Gets or sets the empty.
        /// </summary>
        public LantavoOpenApiFolderEmpty Empty { get; set; }
    }
}
