namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Opaque 1, Transparent 2 and Invers 3 follow Unknown 0 implicitly. Append new methods to keep
    /// stored numbers.
    /// </summary>
    public enum StampMergingMethod
    {
        /// <summary>Undefined method for merging stamp and image</summary>
        Unknown,

        /// <summary>
        ///  Simply draw the image part;
        ///  previously transparent areas of the stamp will be drawn white
        /// </summary>
        Opaque,

        /// <summary>
        ///  Draw image part and transparent stamp part,
        ///  the resulting image may contain transparency
        /// </summary>
        Transparent,

        /// <summary>
        ///  Delete all image parts within a stamp area
        /// </summary>
        Invers
    }
}
