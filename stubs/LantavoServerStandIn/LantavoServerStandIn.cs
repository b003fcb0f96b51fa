// Stand-in for the product's server, which is not part of this code base: it keeps the scanner
// descriptions it serves, the scan counter and the active scanner's firmware version and serial
// number, answers the server calls of LantavoScannerController, and announces every change
// it stores to its clients, as the server's change notifications do.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using De.Lantavo.Client.Common.Controllers;
using De.Lantavo.Common;
using JalroVel;

namespace De.Lantavo.StandIn
{
    public class LantavoServerStandIn : ILantavoServerService, ILantavoCommunicationContext, ILantavoChangesManager
    {
        private readonly object _synchronizingObject = new object();
        private readonly List<LantavoScannerInfoNG> _scanners;
        private readonly LantavoScanCounter _scanCounter = new LantavoScanCounter();
        private string _scannerFirmware;
        private string _scannerSerialNumber;

        public event EventHandler<LantavoChanges> Changed;

        public LantavoServerStandIn(IEnumerable<LantavoScannerInfoNG> scanners)
        {
            _scanners = new List<LantavoScannerInfoNG>(scanners ?? Array.Empty<LantavoScannerInfoNG>());
        }

        /// <summary>
        /// Replaces the served scanner descriptions and announces the change.
        /// </summary>
        public void SetAvailableScanners(IEnumerable<LantavoScannerInfoNG> scanners)
        {
            lock (_synchronizingObject)
            {
                _scanners.Clear();
                _scanners.AddRange(scanners);
            }
            Changed?.Invoke(this, LantavoChanges.ScannerDefinition);
        }

        #region ILantavoServerService

        public LantavoScannerInfoNG[] ServiceGetAvailableScanners()
        {
            lock (_synchronizingObject)
            {
                return _scanners.ConvertAll(LantavoNewTools.DeepCloneByXml).ToArray();
            }
        }

        public LantavoScanCounter ServiceGetScanCounter()
        {
            lock (_synchronizingObject)
            {
                var copy = new LantavoScanCounter();
                copy.Merge(_scanCounter);
                return copy;
            }
        }

        public void ServiceUpdateScanCounter(LantavoScanCounter scanCounter)
        {
            lock (_synchronizingObject)
            {
                _scanCounter.Merge(scanCounter);
            }
            Changed?.Invoke(this, LantavoChanges.ScanCounter);
        }

        public string ServiceGetScannerFirmware()
        {
            lock (_synchronizingObject)
            {
                return _scannerFirmware ?? string.Empty;
            }
        }

        public void ServiceUpdateScannerFirmware(string firmwareVersion)
        {
            lock (_synchronizingObject)
            {
                _scannerFirmware = firmwareVersion;
            }
            Changed?.Invoke(this, LantavoChanges.ScannerInformation);
        }

        public string ServiceGetScannerSerialNumber()
        {
            lock (_synchronizingObject)
            {
                return _scannerSerialNumber ?? string.Empty;
            }
        }

        public void ServiceUpdateScannerSerialNumber(string serialNumber)
        {
            lock (_synchronizingObject)
            {
                _scannerSerialNumber = serialNumber;
            }
            Changed?.Invoke(this, LantavoChanges.ScannerInformation);
        }

        #endregion

        #region ILantavoCommunicationContext

        public void Execute(Action<ILantavoServerService> action)
        {
            action(this);
        }

        public Task ExecuteAsync(Action<ILantavoServerService> action)
        {
            return Task.Run(() => action(this));
        }

        public Task<TResult> ExecuteAsync<TResult>(Func<ILantavoServerService, TResult> func)
        {
            return Task.Run(() => func(this));
        }

        #endregion
    }
}
