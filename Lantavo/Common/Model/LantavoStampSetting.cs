namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Stamp options.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoStampSetting
    {

    }
}
