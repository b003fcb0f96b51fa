using DORRELOR.BoundaryContracts.Job;
using System;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Storage;

/// <summary>
/// Represents the metadata of a stored job.
/// </summary>
public class StoredJobEntry
{
    /// <summary>
    /// The job id.
    /// </summary>
    public string Identifier { get; set; } = string.Empty;
    /// <summary>
    /// The Usersid of the user that stored the job or String.Empty for anonymous users.
    /// </summary>
    public string? UserSid { get; set; }
    /// <summary>
    /// The media id of the storage for the associated files. Can be null in case of an anonymous user.
    /// </summary>
    public long? MediaId { get; set; }

    /// <summary>
    /// File name, as it would displayed in explorer.
    /// May be used to return a job id, but job ids will be changed to support subfolders...
    /// </summary>
    public string Title { get; set; } = string.Empty;

    /// <summary>
    /// States the time when the job was saved on the device.
    /// </summary>
    public DateTime StoredAt { get; set; }

    /// <summary>
    /// The name of the job owner that has created the job. While the user may own the job, another user may be
    /// accountable for the job. See accountable.
    /// </summary>
    public string Owner { get; set; } = string.Empty;

    /// <summary>
    /// The name of a  project.
    /// </summary>
    public string Project { get; set; } = string.Empty;

    /// <summary>
    /// The name of a department to bill for the job.
    /// </summary>
    public string Department { get; set; } = string.Empty;

    /// <summary>
    /// Indicates if the job is pinned. reserved - not implemented
    /// </summary>
    public bool Pinned { get; set; }

    /// <summary>
    /// Indicates how secure printing shall work.
    /// </summary>
    public SecurePrintingMode SecurePrintingMode { get; set; }

    /// <summary>
    /// The number of printed, faxed, included jobs. This is the printer representation of the job complete flag.
    /// </summary>
    public int TotalPages { get; set; }

    /// <summary>
    /// Duration of printing, kept beside the StoredAt point in time.
    /// </summary>
    public TimeSpan PrintingTime {get; set;}

    public bool JobCanBeReopened { get; set; }
    public JobType JobType { get; set; }
    /// <summary>
    /// JobType comes from the job namespace; JobCreatorType records which client kind created the
    /// job.
    /// </summary>
    public ClientTypes JobCreatorType { get; set; }

    /// <summary>
    /// Get-only and created empty, so pages are added in place, each carrying its own file and
    /// media id.
    /// </summary>
    public Collection<StoredJobPageEntry> Pages { get; } = new Collection<StoredJobPageEntry>();

    /// <summary>
    /// Anonymized jobs may have an empty or null UserSid and a null MediaId, as described above.
    /// </summary>
    public bool IsAnonymized { get; set; }
    public bool JobAccessibleForUser { get; set; }
}
