/*
 * Orders log severities from Trace (0) up to Critical (5), least to most severe.
 */
namespace DORRELOR.BoundaryContracts.Logging;

public enum LogLevel { Trace, Debug, Information, Warning, Error, Critical }
