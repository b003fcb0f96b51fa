/*
 * Reports the detected card reader and the names of all available readers.
 */
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Settings;

public class CardReaderInformation
{
    public string? DetectedCardReader { get; set; }
    public Collection<string> AvailableCardReaders { get; } = new();
}
