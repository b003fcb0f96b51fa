namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// PostScript rendering options.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPsSetting
    {

    }
}
