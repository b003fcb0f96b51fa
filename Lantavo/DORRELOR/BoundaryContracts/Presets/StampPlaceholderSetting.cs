/*
 * Holds a stamp placeholder's description and variable text, both of which default to empty
 * strings.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class StampPlaceholderSetting
{

    public string Description { get; set; } = string.Empty;

    public string VariableText { get; set; } = string.Empty;

}
