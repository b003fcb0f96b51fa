namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Environment setting of an Open API printer; LowTemperature and HighTemperature are the names the bidi module uses.
    /// </summary>
    [Flags]
    public enum LantavoOpenApiEnvironmentMode
    {
        None = 0,
        LowTemperatureMode = 1 << 0,
        HighHumidityMode = 1 << 1,
        LowTemperature = LowTemperatureMode,
        HighTemperature = HighHumidityMode,
    }
}
