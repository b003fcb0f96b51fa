namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Engine side details of a print object.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoCoreDetail
    {
    }
}
