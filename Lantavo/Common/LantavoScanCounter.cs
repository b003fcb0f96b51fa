namespace De.Lantavo.Common
{
    /// <summary>
    /// The scanner's usage counters: scanned length and areas in millimeters, and scan counts.
    /// </summary>
    public class LantavoScanCounter
    {
        public double RunLength { get; set; }

        public double ColorArea { get; set; }

        public double MonoArea { get; set; }

        public int ColorCount { get; set; }

        public int MonoCount { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Takes over all counters of other.
        /// </summary>
        public void Merge(LantavoScanCounter other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException(nameof(other));
            }
            RunLength = other.RunLength;
            ColorArea = other.ColorArea;
            MonoArea = other.MonoArea;
            ColorCount = other.ColorCount;
            MonoCount = other.MonoCount;
            Count = other.Count;
        }
    }
}
