using System;

namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Adds a lock that freezes PostScalingFactor.
    /// </summary>
    public class LantavoScanRequestMedium : LantavoScanRequestLow
    {
        /// <summary>
        /// While true, writes to PostScalingFactor are silently ignored, including those made by
        /// UpdateFrom.
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// Gets or sets the value representing the post-scaling factor.
        /// </summary>
        /// <remarks>
        /// Attention!
        /// 
        /// The only valid customer of the post-scaling factor is the 
        /// ADF scan previews. All other scanner types will ignores the 
        /// this setting.
        /// 
        /// This post scaling is required for scanners where the focus settings must not 
        /// be changed before the scan. So the low pass or highpass jobs 
        /// are scaling per default 0.5 because the focal length is twice as high as normal.
        /// But for displaying the image in the UI the image has to be globally doubled in normal
        /// resolutions. 
        /// </remarks>
        public double PostScalingFactor
        {
            get { return _postScalingFactor; }
            set
            {
                // Returns without error so that callers cannot tell the value was not stored.
                if (IsLocked)
                {
                    return;
                }

                _postScalingFactor = value;

            }
        }

        private double _postScalingFactor = 1;

        public void UpdateFrom(LantavoScanRequestMedium other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            base.UpdateFrom(other);

            // Has no effect while this request is locked; the other fields above are still copied.
            PostScalingFactor = other.PostScalingFactor;
        }
    }
}
