namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The detail of one page of a file.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPageDetail
    {
    }
}
