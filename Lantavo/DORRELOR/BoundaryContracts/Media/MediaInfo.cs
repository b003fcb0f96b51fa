/*
 * Describes a media preset: its id, localization key and display name, active flag, tag type,
 * template and media type data, sort order, and the ids of its media tags and print modes.
 */
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Printer;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DORRELOR.BoundaryContracts.Common;

namespace DORRELOR.BoundaryContracts.Media;

public class MediaInfo
{
    public long Id { get; set; }

    public string LocalizationKey { get; set; }

    public string DisplayName { get; set; }

    public bool IsActive { get; set; }

    public TagType TagType { get; set; }

    public long TemplateId { get; set; }

    public uint MediaTypeId { get; set; }

    public string MediaTypeParameter { get; set; }

    public string MediaSubTypeParameter { get; set; }

    /// <summary>
    /// Gets the media tag Ids for that media preset
    /// </summary>
    public ICollection<int> MediaTagIds { get; } = new Collection<int>();

    public int Order { get; set; }

    /// <summary>
    /// The collection is get-only and created empty, so callers add print mode ids to it in place
    /// and cannot assign a new collection.
    /// </summary>
    public ICollection<int> PrintModeIds { get; } = new Collection<int>();
}
