/*
 * Picks the touch panel's start screen; HomeScreen is the zero value.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum TouchDefaultScreen
{
    HomeScreen,
    Print,
    Copy,
    Scan,
    JobQueue
}
