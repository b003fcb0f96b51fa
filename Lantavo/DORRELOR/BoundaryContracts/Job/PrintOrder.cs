namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Numbers match StackingOrder member for member, 0 to 4.
    /// </summary>
    public enum PrintOrder
    {
        /// <summary>Print order is not defined</summary>
        Undefined = 0,

        /// <summary>Normal print order is required</summary>
        Standard = 1,

        /// <summary>Reverse print order is required</summary>
        Reverse = 2,

        /// <summary>Reverse print order with first pages on top is required</summary>
        FirstPageOnTop = 3,

        /// <summary>Standard print order with last pages on top is required</summary>
        LastPageOnTop = 4
    }
}
