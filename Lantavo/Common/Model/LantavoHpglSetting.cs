namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// HPGL rendering options.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoHpglSetting
    {

    }
}
