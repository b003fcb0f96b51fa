namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Used by Tops/LANTAVO for the ending of HPGL linesMitered, MiteredBeveled, Triangular, Round, Beveled, Butt
    /// </summary>
    public enum HpglLineJoin
    {
        /// <summary>
        /// FromFile is 0. None comes last at 6 and is not the default.
        /// </summary>
        FromFile,
        Mitered,
        MiteredBeveled,
        Triangular,
        Round,
        Beveled,
        None
    }
}
