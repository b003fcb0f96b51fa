using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply command with cost data .
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyCostTrackingData : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the print object id.
        /// </summary>
        /// <value>The print object id.</value>
        [DataMember]
        public long PrintObjectId { get; private set; }

        /// <summary>
        /// Gets the cost tracking data .
        /// </summary>
        /// <value>The cost tracking data .</value>
        [DataMember]
        public LantavoCostTrackingData CostTrackingData { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyCostTrackingData"/> class.
        /// </summary>
        /// <param name="costTrackingData">The cost tracking data.</param>
        /// <param name="printObjectId">The printObjectId.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyCostTrackingData(LantavoCostTrackingData costTrackingData, long printObjectId, Guid info)
            : this(info)
        {
            // The id is kept as given; only the data object must be non-null.
            PrintObjectId = printObjectId;
            CostTrackingData = costTrackingData ?? throw new ArgumentNullException("costTrackingData");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyCostTrackingData"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcReplyCostTrackingData(Guid info)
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
            // CostTrackingData is formatted through its own ToString.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", PrintObjectId={0}, CostTrackingData={1}", PrintObjectId, CostTrackingData);
        }
        #endregion
    }
}
