using System;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace DORRELOR.BoundaryContracts.Mailbox;

/// <summary>
/// A record, so equality compares all properties, including Fingerprint and Timestamp.
/// </summary>
public record FileInfoBasic
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FileInfoBasic"/> class.
    /// </summary>
    public FileInfoBasic()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FileInfoBasic"/> class from path which do not exists; e.g. ghost files
    /// </summary>
    /// <param name="fullPath">The full path.</param>
    /// <param name="mailboxId">The mailbox identifier.</param>
    /// <exception cref="System.ArgumentNullException">fullPath</exception>
    public FileInfoBasic(string fullPath, int mailboxId)
    {
        // A null path is rejected here, but an empty path is accepted; DisplayName then comes out
        // empty.
        if (fullPath == null)
        {
            throw new ArgumentNullException(nameof(fullPath));
        }

        // Size, Fingerprint and Timestamp keep their defaults, because a file that does not exist
        // has no such data.
        MailboxId = mailboxId;
        FullPath = fullPath;
        DisplayFullPath = fullPath;
        // Example: "dir/plan.pdf" gives the display name "plan.pdf".
        DisplayName = System.IO.Path.GetFileName(fullPath);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FileInfoBasic"/> class.
    /// </summary>
    /// <param name="fileInfoBasic">The file information basic.</param>
    /// <exception cref="System.ArgumentNullException">fileInfoBasic</exception>
    public FileInfoBasic(FileInfoBasic? fileInfoBasic)
    {
        // Copy constructor; the nullable parameter type allows the call, but null is rejected at
        // run time.
        if (fileInfoBasic is null)
        {
            throw new ArgumentNullException(nameof(fileInfoBasic));
        }
        MailboxId = fileInfoBasic.MailboxId;
        FullPath = fileInfoBasic.FullPath;
        Size = fileInfoBasic.Size;
        Fingerprint = fileInfoBasic.Fingerprint;
        Timestamp = fileInfoBasic.Timestamp;
        // Empty display values fall back to values derived from FullPath, so the copy always has
        // display data when FullPath is set.
        DisplayFullPath = string.IsNullOrEmpty(fileInfoBasic.DisplayFullPath) ? fileInfoBasic.FullPath : fileInfoBasic.DisplayFullPath;
        DisplayName = string.IsNullOrEmpty(fileInfoBasic.DisplayName) ? Path.GetFileName(fileInfoBasic.FullPath) : fileInfoBasic.DisplayName;
    }

    /// <summary>
    /// Gets or sets the identifier.
    /// </summary>
    public int MailboxId { get; set; }

    /// <summary>
    /// The full path of the file.
    /// </summary>
    [Required]
    public string FullPath { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    [Required]
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the display full path.
    /// </summary>
    [Required]
    public string DisplayFullPath { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the size of the file.
    /// </summary>
    public long Size { get; set; }

    /// <summary>
    /// Gets or sets the fingerprint of the file.
    /// </summary>
    public string Fingerprint { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the timestamp of the file.
    /// </summary>
    public DateTime? Timestamp { get; set; }
}
