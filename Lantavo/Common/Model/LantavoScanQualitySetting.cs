namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Scan quality options.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoScanQualitySetting
    {

    }
}
