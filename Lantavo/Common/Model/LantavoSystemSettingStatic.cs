namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The restrictions and system defaults of the server that the system web client cannot change.
    /// </summary>
    public class LantavoSystemSettingStatic
    {
    }
}
