namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The print setting of a print object; holds the nesting limits.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrintSetting
    {
        /// <summary>
        /// Gets or sets how the objects are nested.
        /// </summary>
        [DataMember]
        public LantavoNestMode NestingMode { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of objects in a row; 0 means no limit.
        /// </summary>
        [DataMember]
        public int MaximumCount { get; set; }

        /// <summary>
        /// Gets or sets the maximum height of a row in millimetres; 0 means no limit.
        /// </summary>
        [DataMember]
        public double MaximumHeight { get; set; }

        /// <summary>
        /// Gets or sets the distance between nested objects in millimetres.
        /// </summary>
        [DataMember]
        public double NestingDistance { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a new line is stacked below in the same row instead of cutting.
        /// </summary>
        [DataMember]
        public bool SavePaperCut { get; set; }

        /// <summary>
        /// Gets the maximum number of objects in a row, <see cref="int.MaxValue"/> when there is no limit.
        /// </summary>
        public int EffectiveMaximumCount => MaximumCount > 0 ? MaximumCount : int.MaxValue;

        /// <summary>
        /// Gets the maximum height of a row, <see cref="double.MaxValue"/> when there is no limit.
        /// </summary>
        public double EffectiveMaximumHeight => MaximumHeight > 0 ? MaximumHeight : double.MaxValue;
    }
}
