namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Unknown (0), Undefined (3) and Invalid (4) are distinct states. Only MirrorNo and
    /// MirrorYAxis name an actual mirroring.
    /// </summary>
    public enum Mirroring
    {
        /// <summary>Not defined</summary>
        Unknown = 0,

        /// <summary>No Mirroring</summary>
        MirrorNo = 1,

        /// <summary>Mirroring on Y-Axis</summary>
        MirrorYAxis = 2,

        /// <summary>Mirroring not defined for page</summary>
        Undefined = 3,

        /// <summary>Mirroring is invalid for page (i.e. required stamps will not be applied correctly)</summary>
        Invalid = 4
    }
}
