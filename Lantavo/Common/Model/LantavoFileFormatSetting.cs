namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// File format options of the graphics engine input.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoFileFormatSetting
    {

    }
}
