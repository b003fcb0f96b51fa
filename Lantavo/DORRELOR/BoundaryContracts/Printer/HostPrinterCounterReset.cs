/*
 * Chooses whether a counter reset goes to the printer (0) or to the controller (1).
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum HostPrinterCounterReset { ResetToPrinter = 0, ResetToController = 1 }
