/*
 * Storage limits: a storage size, a maximum job count and its enable flag.
 */
namespace DORRELOR.BoundaryContracts.Storage;

public class StorageSetting
{
    public int StorageSize { get; set; }
    public int MaximumNumberOfJobs { get; set; }
    public bool IsJobsQuotaByCountEnabled { get; set; }
}
