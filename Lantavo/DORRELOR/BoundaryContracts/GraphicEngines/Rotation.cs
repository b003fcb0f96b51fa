namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// The numbers are not degrees: Rotate90 is 2 and Rotate270 is 4. Unknown, Automatic, Undefined
    /// and Invalid carry no fixed angle.
    /// </summary>
    public enum Rotation
    {
        /// <summary>Not defined</summary>
        Unknown = 0,

        /// <summary>No Rotation</summary>
        RotateNo = 1,

        /// <summary>Rotation of 90 degrees</summary>
        Rotate90 = 2,

        /// <summary>Rotation of 180 degrees</summary>
        Rotate180 = 3,

        /// <summary>Rotation of 270 degrees</summary>
        Rotate270 = 4,

        /// <summary>Rotation filter chooses the appropriate rotation</summary>
        Automatic = 5,

        /// <summary>Rotation not defined for page.</summary>
        Undefined = 6,

        /// <summary>Rotation is invalid for page (i.e. required stamps will not be applied correctly)</summary>
        Invalid = 7
    }
}
