namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Same numbers as PrintExit, so the two convert by cast without remapping.
    /// </summary>
    public enum ExitTrayLocation
    {
        /// <summary>Use printer default exit tray</summary>
        Default = 0,
        /// <summary>Use printer top exit tray</summary>
        Top = 1,
        /// <summary>Use printer rear exit tray</summary>
        Rear = 2,
        /// <summary>Use printer front exit tray</summary>
        Front = 3,
        /// <summary>Use printer below exit tray</summary>
        Below = 4
    }
}
