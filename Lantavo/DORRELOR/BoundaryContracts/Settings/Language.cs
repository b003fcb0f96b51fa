/*
 * Describes a language by name and native name, and whether it uses imperial units.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public class Language
{
    public string Name { get; set; } = string.Empty;
    public string NativeName { get; set; } = string.Empty;

    public bool HasImperialUnitOfMeasurement { get; set; }
}
