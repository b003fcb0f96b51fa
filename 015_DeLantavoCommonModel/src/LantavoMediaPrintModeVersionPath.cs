namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The media and print mode version a print object uses.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMediaPrintModeVersionPath
    {
    }
}
