namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Method of a scanner gamma curve.
    /// </summary>
    public enum LantavoGammaType
    {
        Gamma
    }
}
