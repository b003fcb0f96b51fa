using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using De.Lantavo.Common;
using De.Lantavo.Scanner;
using JalroVel;

namespace De.Lantavo.Client.Common.Controllers
{
	/// <summary>
	///     <see cref="LantavoScannerController" /> provides the runtime representation of general scanner.
	/// </summary>
	public class LantavoScannerController : LantavoController, ILantavoScannerController
	{
		/// <summary>
		/// The <see cref="LantavoTaskExecutionHelper"/> for updating the available scanners.
		/// </summary>
		private readonly LantavoTaskExecutionHelper _executorUpdateAvailableScanners;

		/// <summary>
		/// The <see cref="LantavoTaskExecutionHelper"/> for updating the scan counter.
		/// </summary>
		private readonly LantavoTaskExecutionHelper _executorUpdateScanCounter;

		/// <summary>
		/// The <see cref="LantavoTaskExecutionHelper"/> for updating the scanner firmware version and serial number.
		/// </summary>
		private readonly LantavoTaskExecutionHelper _executorUpdateScannerFirmwareAndSerialNumber;

		/// <summary>
		///     Provides access to the application setting.
		/// </summary>
		private readonly ILantavoSettingController _settingController;

		/// <summary>
		///     Provides access to the connection controller.
		/// </summary>
		private readonly ILantavoConnectionController _connectionController;

		/// <summary>
		///     Gets the name of the <see cref="ActiveScanner" /> property.
		/// </summary>
		public const string ActiveScannerPropertyName = "ActiveScanner";

		/// <summary>
		///     Holds the backing field for the <see cref="ActiveScanner" /> property.
		/// </summary>
		private LantavoScannerInfoNG _activeScanner;

		/// <summary>
		///     Gets the active <see cref="LantavoScannerInfoNG" />.
		/// </summary>
		/// <value>The active <see cref="LantavoScannerInfoNG" />.</value>
		public LantavoScannerInfoNG ActiveScanner
		{
			get
			{
				return _activeScanner;
			}

			private set
			{
				// Reference comparison is used, so an equal scanner taken from a newly fetched
				// list still raises a change.
				if (!ReferenceEquals(value, _activeScanner))
				{
					_activeScanner = value;

					OnPropertyChanged(ActiveScannerPropertyName);
				}
			}
		}

		/// <summary>
		///     Gets the name of the <see cref="ScannerFirmware" /> property.
		/// </summary>
		public const string ScannerFirmwarePropertyName = "ScannerFirmware";

		/// <summary>
		///     Holds the backing field for the <see cref="ScannerFirmware" /> property.
		/// </summary>
		private string _scannerFirmware;

		/// <summary>
		///     Gets the firmware version.
		/// </summary>
		/// <value>The firmware version.</value>
		public string ScannerFirmware
		{
			get
			{
				return _scannerFirmware;
			}

			private set
			{
				if (value != _scannerFirmware)
				{
					_scannerFirmware = value;

					OnPropertyChanged(ScannerFirmwarePropertyName);
				}
			}
		}

		/// <summary>
		///     Gets the name of the <see cref="ScannerSerialNumber" /> property.
		/// </summary>
		public const string ScannerSerialNumberPropertyName = "ScannerSerialNumber";

		/// <summary>
		///     Holds the backing field for the <see cref="ScannerSerialNumber" /> property.
		/// </summary>
		private string _scannerSerialNumber;

		/// <summary>
		///     Gets the serial number.
		/// </summary>
		/// <value>The serial number.</value>
		public string ScannerSerialNumber
		{
			get
			{
				return _scannerSerialNumber;
			}

			private set
			{
				if (value != _scannerSerialNumber)
				{
					_scannerSerialNumber = value;

					OnPropertyChanged(ScannerSerialNumberPropertyName);
				}
			}
		}

		#region StartButtonEnabled

		/// <summary>
		///     Gets the name of the <see cref="StartButtonEnabled" /> property.
		/// </summary>
		public const string StartButtonEnabledPropertyName = "StartButtonEnabled";

		/// <summary>
		/// Holds the backing field for the <see cref="StartButtonEnabled"/> property.
		/// </summary>
		private bool _startButtonEnabled = true;

		/// <summary>
		///     Gets a flag that indicates whether the start button is enabled.
		/// </summary>
		/// <value><b>true</b> if the start button is enabled; <b>false</b> otherwise.</value>
		public bool StartButtonEnabled
		{
			get
			{
				return _startButtonEnabled;
			}

			private set
			{
				if (value != _startButtonEnabled)
				{
					_startButtonEnabled = value;

					OnPropertyChanged(StartButtonEnabledPropertyName);
				}
			}
		}
		#endregion

		#region ScanSpeed

		/// <summary>
		///     Gets the name of the <see cref="ScanSpeed" /> property.
		/// </summary>
		public const string ScanSpeedPropertyName = "ScanSpeed";

		/// <summary>
		/// Holds the backing field for the <see cref="ScanSpeed"/> property.
		/// </summary>
		private LantavoScanSpeed _scanSpeed = LantavoScanSpeed.Standard;

		/// <summary>
		///     Gets the <see cref="LantavoScanSpeed" />.
		/// </summary>
		/// <value>The <see cref="LantavoScanSpeed" />.</value>
		public LantavoScanSpeed ScanSpeed
		{
			get
			{
				return _scanSpeed;
			}

			private set
			{
				if (value != _scanSpeed)
				{
					_scanSpeed = value;

					OnPropertyChanged(ScanSpeedPropertyName);
				}
			}
		}
		#endregion

		/// <summary>
		///     Gets the available scanners.
		/// </summary>
		public ObservableCollection<LantavoScannerInfoNG> AvailableScanners { get; private set; }

		/// <summary>
		///     Gets the scan counter.
		/// </summary>
		public LantavoScanCounter ScanCounter { get; private set; }

		/// <summary>
		///     Initializes a new instance of the <see cref="LantavoScannerController" /> class.
		/// </summary>
		/// <param name="communicationContext">The communication context <see cref="ILantavoCommunicationContext" />.</param>
		/// <param name="changesManager">The changes manager <see cref="ILantavoChangesManager" />.</param>
		/// <param name="connectionController">The connection controller <see cref="ILantavoConnectionController" />.</param>
		/// <param name="settingController">The setting controller <see cref="ILantavoSettingController" />.</param>
		public LantavoScannerController(
			ILantavoCommunicationContext communicationContext,
			ILantavoChangesManager changesManager,
			ILantavoConnectionController connectionController,
			ILantavoSettingController settingController)
			: base(communicationContext, changesManager, connectionController)
		{
			// The handler is attached before the collections below are created, so it must not run
			// before the constructor finishes; the switch reads AvailableScanners.
			_settingController = settingController ?? throw new ArgumentNullException(nameof(settingController));
			_settingController.Setting.ScannerSetting.PropertyChanged += ScannerSetting_PropertyChanged;

			_connectionController = connectionController ?? throw new ArgumentNullException(nameof(connectionController));

			AvailableScanners = new ObservableCollection<LantavoScannerInfoNG>();
			ScanCounter = new LantavoScanCounter();

			// Setup the task executors
			_executorUpdateAvailableScanners = new LantavoTaskExecutionHelper(
				"ScannerController-UpdateAvailableScanners")
					.SetWorker(UpdateAvailableScannersViaExecutionHelperAsync);
			_executorUpdateScanCounter = new LantavoTaskExecutionHelper(
				"ScannerController-UpdateScanCounter")
					.SetWorker(UpdateScanCounterViaExecutionHelperAsync);
			_executorUpdateScannerFirmwareAndSerialNumber = new LantavoTaskExecutionHelper(
				"ScannerController-UpdateScannerFirmwareAndSerialNumber")
					.SetWorker(UpdateScannerFirmwareAndSerialNumberViaExecutionHelperAsync);

			// Finalize the constructor's work
			FinalizeConstructor(
				(Func<Task>)null,
				new ChangeDictionary
				{
					{ LantavoChanges.ScannerDefinition, _executorUpdateAvailableScanners },
					{ LantavoChanges.ScanCounter, _executorUpdateScanCounter },
					{ LantavoChanges.ScannerInformation, _executorUpdateScannerFirmwareAndSerialNumber },
				},
				new[]
				{
					_executorUpdateAvailableScanners,
				});
		}

		/// <summary>
		///     Occurs when the scanner setting changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
		private void ScannerSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				switch (e.PropertyName)
				{
					case nameof(_settingController.Setting.ScannerSetting.CurrentScannerId):
						// Only scanners already in AvailableScanners can become active; a stored
						// id that is not listed yet gives null until the next refresh of available
						// scanners.
						ActiveScanner = AvailableScanners.FirstOrDefault(x => x.Identifier == _settingController.Setting.ScannerSetting.CurrentScannerId);
						break;

					case nameof(_settingController.Setting.ScannerSetting.CurrentScannerFirmwareVersion):
						ScannerFirmware = _settingController.Setting.ScannerSetting.CurrentScannerFirmwareVersion;
						break;

					case nameof(_settingController.Setting.ScannerSetting.CurrentScannerSerialNumber):
						ScannerSerialNumber = _settingController.Setting.ScannerSetting.CurrentScannerSerialNumber;
						break;

					// The scan speed and start button cases match on this controller's own
					// property name constants, so they rely on the setting exposing properties
					// with exactly these names.
					case ScanSpeedPropertyName:
						ScanSpeed = _settingController.Setting.ScannerSetting.ScanSpeed;
						break;

					case StartButtonEnabledPropertyName:
						StartButtonEnabled = _settingController.Setting.ScannerSetting.StartButtonEnabled;
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				// Trace the exception
				LantavoTracer.TraceException(ex);
			}
		}

		/// <summary>
		///     Requests the available scanners from the server.
		/// </summary>
		private async Task UpdateAvailableScannersViaExecutionHelperAsync()
		{
			// When logged off, or when the server returns null, this falls back to an empty array,
			// so the list below is cleared rather than left stale.
			var latestScannerInfos = (ConnectionController.IsLoggedOn
					? await CommunicationContext.ExecuteAsync(service => service.ServiceGetAvailableScanners())
						.ConfigureAwait(false)
							: null)
								?? Array.Empty<LantavoScannerInfoNG>();
			// The collection is bound to the UI, so it is rebuilt on the dispatcher; the server
			// call above stays off it because of ConfigureAwait(false).
			await LantavoDispatcherHelper.RunNormalPriorityAsync(() =>
			{
				AvailableScanners.Clear();
				foreach (var item in latestScannerInfos)
				{
					AvailableScanners.Add(item);
				}

				// The active scanner is looked up again after every refresh because the old
				// instance is no longer in the list; if the stored id is not among the new
				// entries, ActiveScanner becomes null.
				ActiveScanner = AvailableScanners.FirstOrDefault(x => x.Identifier ==
					_settingController.Setting.ScannerSetting.CurrentScannerId);
			}).ConfigureAwait(false);
		}

		/// <summary>
		///     Requests the scan counter from the server.
		/// </summary>
		private async Task UpdateScanCounterViaExecutionHelperAsync()
		{
			// A null counter, whether from being logged off or from the server, leaves the current
			// ScanCounter untouched instead of resetting it.
			var latestScanCounter = (ConnectionController.IsLoggedOn
					? await CommunicationContext.ExecuteAsync(service => service.ServiceGetScanCounter())
						.ConfigureAwait(false)
							: null);
			if (latestScanCounter != null)
			{
				await LantavoDispatcherHelper.RunNormalPriorityAsync(() =>
				{
					// The counter instance is kept and merged into, so bindings to ScanCounter
					// keep referring to the same object.
					ScanCounter.Merge(latestScanCounter);
				}).ConfigureAwait(false);
			}
		}

		/// <summary>
		///     Requests the scanner firmware and serial number from the server.
		/// </summary>
		private async Task UpdateScannerFirmwareAndSerialNumberViaExecutionHelperAsync()
		{
			// Check if we can request latest values from the server
			var getLatest = ConnectionController.IsLoggedOn;
			// Both values are requested one after the other; a failure in the first means the
			// second is never requested.
			var latestScannerFirmware = getLatest
					? await CommunicationContext.ExecuteAsync(service => service.ServiceGetScannerFirmware())
						.ConfigureAwait(false)
							: null;
			var latestScannerSerialNumber = getLatest
					? await CommunicationContext.ExecuteAsync(service => service.ServiceGetScannerSerialNumber())
						.ConfigureAwait(false)
							: null;
			// The two values are applied only together; if either is null, both keep their
			// previous values, so firmware and serial number from different fetches are never
			// mixed.
			if (latestScannerFirmware is not null && latestScannerSerialNumber is not null)
			{
				await LantavoDispatcherHelper.RunNormalPriorityAsync(() =>
				{
					ScannerFirmware = latestScannerFirmware;
					ScannerSerialNumber = latestScannerSerialNumber;
				}).ConfigureAwait(false);
			}
		}

		#region ILantavoScannerController

		/// <summary>
		///     Sets the scanner firmware.
		/// </summary>
		/// <param name="firmwareVersion">The scanner firmware.</param>
		public void SetScannerFirmware(
			string firmwareVersion)
		{
			if (_connectionController.IsLoggedOn)
			{
				// The returned task is not awaited, so the method returns before the server has
				// applied the change, and any failure does not reach the caller.
				CommunicationContext.ExecuteAsync(service => service.ServiceUpdateScannerFirmware(firmwareVersion));
			}
			else
			{
				LantavoTracer.TraceWarning("Currently not logged on. "
					+ $"Hence 'SetScannerFirmware' was not executed on the server.");
			}
		}

		/// <summary>
		///     Sets the scanner serial number.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		public void SetScannerSerialNumber(
			string serialNumber)
		{
			if (_connectionController.IsLoggedOn)
			{
				// The returned task is not awaited here either, so a failed update is not reported
				// to the caller.
				CommunicationContext.ExecuteAsync(service => service.ServiceUpdateScannerSerialNumber(serialNumber));
			}
			else
			{
				LantavoTracer.TraceWarning("Currently not logged on. "
					+ $"Hence 'SetScannerSerialNumber' was not executed on the server.");
			}
		}

		/// <summary>
		///     Sets the scan counter.
		/// </summary>
		/// <param name="scanCounter">The scan counter.</param>
		public void SetScanCounter(
			LantavoScanCounter scanCounter)
		{
			if (_connectionController.IsLoggedOn)
			{
				// The null check runs only when logged on; while logged off, null is accepted and
				// only a warning is traced.
				if (scanCounter == null)
				{
					throw new ArgumentNullException(nameof(scanCounter));
				}

				// Unlike the firmware and serial number setters, this call is synchronous, so the
				// caller waits for the server.
				CommunicationContext.Execute(
					service => service.ServiceUpdateScanCounter(scanCounter));
			}
			else
			{
				LantavoTracer.TraceWarning("Currently not logged on. "
					+ $"Hence 'SetScanCounter' was not executed on the server.");
			}
		}

		/// <summary>
		///     Sets the active scanner.
		/// </summary>
		/// <param name="newActiveScanner">The active scanner.</param>
		public void SetActiveScanner(
			LantavoScannerInfoNG? newActiveScanner)
		{
			// 0 stands for "no scanner" when null is passed, so a real scanner with Identifier 0
			// cannot be told apart from clearing the selection.
			var newScannerId = 0;

			if (newActiveScanner != null)
			{
				newScannerId = newActiveScanner.Identifier;
			}

			// Check if the scanner has been changed
			if (_settingController.Setting.ScannerSetting.CurrentScannerId != newScannerId)
			{
				_settingController.Setting.ScannerSetting.CurrentScannerId = newScannerId;
				_settingController.UpdateSetting(_settingController.Setting);
			}
		}

		/// <summary>
		///     Sets the scan speed.
		/// </summary>
		/// <param name="newScanSpeed">The new scan speed.</param>
		/// <param name="store">if set to <c>true</c> the new scan speed is being stored.</param>
		public void SetScanSpeed(LantavoScanSpeed newScanSpeed, bool store)
		{
			// With store set, the value goes through the setting and reaches ScanSpeed through the
			// change handler; without it, only this controller's value changes and a later setting
			// change can overwrite it.
			if (store)
			{
				_settingController.Setting.ScannerSetting.ScanSpeed = newScanSpeed;
				_settingController.UpdateSetting(_settingController.Setting);
			}
			else
			{
				ScanSpeed = newScanSpeed;
			}
		}

		/// <summary>
		///     Sets a flag that indicates whether the start button is enabled.
		/// </summary>
		/// <param name="newStartButtonEnabled">
		///     <b>true</b> if the start button is enabled; <b>false</b> otherwise.
		/// </param>
		public void SetStartButtonEnabled(
			bool newStartButtonEnabled)
		{
			// The setting is written and saved even when the value is unchanged;
			// ScannerSetting_PropertyChanged then updates StartButtonEnabled.
			_settingController.Setting.ScannerSetting.StartButtonEnabled = newStartButtonEnabled;
			_settingController.UpdateSetting(_settingController.Setting);
		}
		#endregion
	}
}
