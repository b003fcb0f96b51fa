using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply command with page detail.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyPageDetail : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the page detail.
        /// </summary>
        /// <value>The page detail.</value>
        [DataMember]
        public LantavoPageDetail PageDetail { get; private set; }

        /// <summary>
        /// Gets the index in page detail.
        /// </summary>
        /// <value>The index in page detail.</value>
        [DataMember]
        public int IndexWithinPageDetails { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyPageDetail"/> class.
        /// </summary>
        /// <param name="pageDetail">The page detail.</param>
        /// <param name="indexWithinPageDetails">The index within page details.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyPageDetail(LantavoPageDetail pageDetail, int indexWithinPageDetails, Guid info)
            : this(info)
        {
            // A null page detail is rejected; the index is taken as is, including negative values.
            PageDetail = pageDetail ?? throw new ArgumentNullException("pageDetail");
            IndexWithinPageDetails = indexWithinPageDetails;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyPageDetail"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcReplyPageDetail(Guid info)
            : base(info)
        {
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
            // The index is labelled Index in the text form, not IndexWithinPageDetails.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", PageDetail={0}, Index={1}", PageDetail, IndexWithinPageDetails);
        }

        #endregion
    }
}
