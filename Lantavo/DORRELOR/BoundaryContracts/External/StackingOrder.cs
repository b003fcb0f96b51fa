namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    /// Same numbers as PrintOrder, 0 to 4, member for member. Undefined (0) is what an unset field
    /// holds.
    /// </summary>
    public enum StackingOrder
    {
        /// <summary>Stacking is not defined</summary>
        Undefined = 0,
        /// <summary>Output is printed normally</summary>
        Standard = 1,
        /// <summary>Output is printed in reverse order</summary>
        Reverse = 2,
        /// <summary>Output is printed in reverse order, but first pages are sticking out</summary>
        FirstPageOnTop = 3,
        /// <summary>Output is printed in normal order, but first pages are sticking out</summary>
        LastPageOnTop = 4
    }
}
