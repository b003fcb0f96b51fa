namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Something a job can be sent to, such as an installed printer.
    /// </summary>
    public interface ILantavoTarget
    {
    }
}
