/*
 * Output exit positions; Default is zero, so an unset value selects it.
 */
namespace DORRELOR.BoundaryContracts.External
{
    public enum PrintExit
    {
        /// <summary>Device/System default</summary>
        Default = 0,
        Top = 1,
        Rear = 2,
        Front = 3,
        Below = 4
    };
}
