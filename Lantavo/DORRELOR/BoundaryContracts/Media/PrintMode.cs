using DORRELOR.BoundaryContracts.GraphicEngines;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Media;

/// <summary>
/// A print mode that holds the dither parameter values and the pattern; the limits for editing them
/// are kept in DitherModeOptions.
/// </summary>
public class PrintMode
{

    /// <summary>
    /// Gets the print mode id.
    /// </summary>
    /// <value>
    /// The id.
    /// </value>
    public int Id { get; set; }

    /// <summary>
    /// Gets the display name of the print mode.
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets all editable parameters of the print mode.
    /// </summary>
    public DitherParameter DitherParameter { get; set; }

    /// <summary>
    /// Gets the dithering pattern which should by used for printing.
    /// </summary>
    public DitheringPattern DitherPattern { get; set; }

    /// <summary>
    /// Gets the ids of all print mode tags of the particular print mode.
    /// </summary>
    public ICollection<int> PrintModeTagIds { get; } = new Collection<int>();

    /// <summary>
    /// The DateTime kind is not fixed here; the producer decides whether it is local or UTC.
    /// </summary>
    public DateTime CreationDate { get; set; }

    public bool IsCalibrated { get; set; }

    public bool IsFactoryDefault { get; set; }
}
