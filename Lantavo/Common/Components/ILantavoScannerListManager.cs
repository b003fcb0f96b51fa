using System.Collections.Generic;

using JalroVel;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// The interface ILantavoScannerListManager for managing the list of available scanners.
  /// </summary>
  public interface ILantavoScannerListManager
  {
    /// <summary>
    /// Gets the available scanners.
    /// </summary>
    IEnumerable<LantavoScannerInfoNG> AvailableScanners {get;}
  }
}
