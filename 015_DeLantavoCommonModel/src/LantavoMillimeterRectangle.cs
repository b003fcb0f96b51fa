namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A rectangle in millimetres.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMillimeterRectangle
    {
    }
}
