namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Result of the last exchange with the printer over its bidirectional channel.
    /// </summary>
    public enum LantavoBidiState
    {
        Unknown,
        Success,
        Failure,
    }
}
