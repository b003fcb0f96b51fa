/*
 * Mirrors the printer manager's discovery and validation flags into its own properties, which
 * raise change notifications, and exposes commands that select a printer and load its detail, open
 * the configuration overlay through a message, and open a URL. It also listens for configuration
 * messages: when configuration closes, the list is refreshed if its filter state no longer matches
 * the IPv4Only setting.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Diagnostics;
using System.Windows;
using De.Lantavo.Common;
using CommunityToolkit.Mvvm.Messaging;
using System.ComponentModel;

namespace De.Lantavo.DorrelorStatus
{
	public class MainViewModel : MainViewModelBase
	{
		#region Private Fields

		private RelayCommand<DorrelorPrinter> _getPrinterDetailCommand;
		private RelayCommand _configurationCommand;
		private RelayCommand<string> _launchPrintNetCommand;

		/// <summary>
		/// These strings must equal the property names the printer manager raises, because the
		/// PropertyChanged switch below matches on them.
		/// </summary>
		public const string IsDiscoveringPropertyName = "IsDiscovering";
		private bool _isDiscovering = false;

		public const string IsValidatingPropertyName = "IsValidating";
		private bool _isValidating = false;

		#endregion Private Fields

		#region Public Properties

		public bool IsDiscovering
		{
			get => _isDiscovering;
			private set
			{
				_isDiscovering = value;
				RaisePropertyChanged(IsDiscoveringPropertyName);
			}
		}
		public bool IsValidating
		{
			get => _isValidating;
			private set
			{
				_isValidating = value;
				RaisePropertyChanged(IsValidatingPropertyName);
			}
		}
		public RelayCommand<DorrelorPrinter> GetPrinterDetailCommand
		{
			get
			{
				// Created on first access and then reused. The selected printer is set before the
				// detail call, so it stays set even if that call throws; exceptions are traced,
				// not rethrown.
				return _getPrinterDetailCommand ?? (_getPrinterDetailCommand = new RelayCommand<DorrelorPrinter>((printer) =>
				{
					try
					{
						SelectedDorrelorPrinter = printer;
						PrinterManager.GetPrinterDetail(printer);
					}
					catch (Exception ex) { LantavoTracer.TraceException(ex); }
				}));
			}
		}
		public RelayCommand ConfigurationCommand
		{
			get
			{
				return _configurationCommand ?? (_configurationCommand = new RelayCommand(() =>
				{
					try
					{
						// MainView receives this message and shows the overlay; this view model's
						// own handler ignores the true case.
						WeakReferenceMessenger.Default.Send(new ConfigurationMessageObject(true));
					}
					catch (Exception ex) { LantavoTracer.TraceException(ex); }
				}));
			}
		}
		public RelayCommand<string> LaunchPrintNetCommand
		{
			get
			{
				return _launchPrintNetCommand ?? (_launchPrintNetCommand = new RelayCommand<string>(OpenBrowser));
			}
		}

		#endregion Public Properties

		#region Constructors

		public MainViewModel(DorrelorPrinterManager printerManager) : base(printerManager)
		{
			PrinterManager.PropertyChanged += PrinterManager_PropertyChanged;
			WeakReferenceMessenger.Default.Register<ConfigurationMessageObject>(this, (r, m) =>
			{
				HandleConfigurationMessage(m);
			});

			// Takes the current values once; later changes arrive through the handler subscribed
			// above.
			IsDiscovering = PrinterManager.IsDiscovering;
			IsValidating = PrinterManager.IsValidating;

		}

		#endregion Constructors

		#region Eventhandler PrinterManager_PropertyChanged

		private void PrinterManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				// Any other property name from the manager is ignored.
				switch (e.PropertyName)
				{
					case IsDiscoveringPropertyName:
						IsDiscovering = PrinterManager.IsDiscovering;
						break;
					case IsValidatingPropertyName:
						IsValidating = PrinterManager.IsValidating;
						break;
				}
			}
			catch (Exception ex) { LantavoTracer.TraceException(ex); }
		}

		#endregion Eventhandler PrinterManager_PropertyChanged

		#region OpentBrowser

		private static void OpenBrowser(string url)
		{
			// With UseShellExecute on, the shell opens the URL with its default handler instead of
			// trying to run it as an executable.
			Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
		}

		#endregion OpentBrowser

		#region HandleConfigurationMessage

		private void HandleConfigurationMessage(ConfigurationMessageObject obj)
		{
			try
			{
				// Only closing the configuration matters. For example, if the list is filtered but
				// IPv4Only is now false, the printers are reloaded.
				if (!obj.IsInConfiguration)
				{
					if (ListIsFiltered != PrinterManager.CurrentSettings.IPv4Only)
					{
						RefreshDorrelorPrinters();
					}
				}
			}
			catch (Exception ex) { LantavoTracer.TraceException(ex); }
		}

		#endregion HandleConfigurationMessage

		#region Cleanup

		public override void Cleanup()
		{
			base.Cleanup();

			if (PrinterManager != null)
			{
				// Removing the handler stops the manager's event from holding a reference to this
				// view model.
				PrinterManager.PropertyChanged -= PrinterManager_PropertyChanged;
			}
		}

		#endregion Cleanup
	}
}
