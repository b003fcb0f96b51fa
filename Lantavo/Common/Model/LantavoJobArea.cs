namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An area of a job page a calculation runs on.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoJobArea
    {
    }
}
