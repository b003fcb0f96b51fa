namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// A colorant.
    /// </summary>
    public enum LantavoColorantColor
    {
        NotApplicableColorant,
        BlackColorant,
        CyanColorant,
        MagentaColorant,
        YellowColorant,
        Black,
        Cyan
    }
}
