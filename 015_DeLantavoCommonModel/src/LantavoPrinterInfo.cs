namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A printer known to the program.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrinterInfo
    {
    }
}
