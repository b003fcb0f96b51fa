/*
 * Chooses a fixed or dynamic separator sheet height, with Fixed as 0.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum SeparatorSheetHeightMode
{
    Fixed = 0,
    Dynamic = 1
}
