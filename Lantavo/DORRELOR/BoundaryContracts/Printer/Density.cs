namespace DORRELOR.BoundaryContracts.Printer;

/// <summary>
/// Represents the density settings of the CMYK component.
/// </summary>
public class Density
{
    /// <summary>
    /// Gets or sets the type of the density value.
    /// </summary>
    public OpenApiPrintDensity Mode { get; set; }

    /// <summary>
    /// Gets or sets the black print density.
    /// </summary>
    public short Black { get; set; }

    /// <summary>
    /// Gets or sets the cyan print density.
    /// </summary>
    public short Cyan { get; set; }

    /// <summary>
    /// Gets or sets the magenta print density.
    /// </summary>
    public short Magenta { get; set; }

    /// <summary>
    /// Gets or sets the yellow print density.
    /// </summary>
    public short Yellow { get; set; }
}
