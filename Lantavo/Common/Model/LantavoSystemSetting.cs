namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The system behaviour and the job processing steps of the server.
    /// </summary>
    public class LantavoSystemSetting
    {
    }
}
