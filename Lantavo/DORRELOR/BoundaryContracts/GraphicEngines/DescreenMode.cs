/*
 * Descreen modes with implicit values, Unknown at zero; inserting a member shifts every later
 * number. The Rgb and Lab variants follow the plain ones.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum DescreenMode
    {
        Unknown,
        Default,
        Independent,
        LuminositySteered,
        LuminosityOnly,
        Mixed,
        SnapToGrey,
        RgbLuminositySteered,
        RgbLuminosityOnly,
        RgbMixed,
        LabLuminositySteered,
        LabLuminosityOnly,
        LabMixed,
        RgbSnapToGrey,
        LabSnapToGrey
    }
}
