namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The network setting of the server.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoNetworkSetting
    {
    }
}
