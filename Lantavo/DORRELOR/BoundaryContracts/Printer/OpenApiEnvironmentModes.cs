/*
 * Flags for the low temperature and high temperature-humidity modes, which may be set together.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum OpenApiEnvironmentModes
{
    LowTemperature = 1 << 0,
    HighTemperatureHighHumidity = 1 << 1
}
