namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// ICC profiles and color management options handed to the graphics engine.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoIccContainer
    {

    }
}
