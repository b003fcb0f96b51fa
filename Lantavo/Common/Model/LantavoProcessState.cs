namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Whether a job part takes part in processing.
    /// </summary>
    public enum LantavoProcessState
    {
        Activ,
        Inactiv
    }
}
