namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Chain of image filters.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFilterChain
    {

    }
}
