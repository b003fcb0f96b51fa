namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The kind of server an offline server is started as.
    /// </summary>
    public enum LantavoServerType
    {
        Server,
        Standalone
    }
}
