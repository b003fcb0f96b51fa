/*
 * Chooses normal or slow scanning; Unknown is the zero value.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum ScanSpeed { Unknown, Normal, Slow }
