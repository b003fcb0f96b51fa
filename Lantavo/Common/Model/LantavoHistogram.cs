namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class of the histograms the graphics engine computes.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoHistogram
    {
    }
}
