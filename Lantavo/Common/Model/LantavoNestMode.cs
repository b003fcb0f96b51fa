namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How print tasks are nested onto the roll.
    /// </summary>
    public enum LantavoNestMode
    {
        Row,
        MaximaRow
    }
}
