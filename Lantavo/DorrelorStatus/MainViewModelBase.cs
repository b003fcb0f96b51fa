using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using De.Lantavo.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// Holds the printer manager, the printer list the view shows and the chosen printer.
	/// </summary>
	public abstract class MainViewModelBase : ObservableObject
	{
		#region Private Fields

		private DorrelorPrinter _selectedDorrelorPrinter;
		private List<DorrelorPrinter> _dorrelorPrinters = new List<DorrelorPrinter>();

		#endregion Private Fields

		#region Public Properties

		public DorrelorPrinterManager PrinterManager { get; }

		public List<DorrelorPrinter> DorrelorPrinters
		{
			get => _dorrelorPrinters;
			private set => SetProperty(ref _dorrelorPrinters, value);
		}

		public DorrelorPrinter SelectedDorrelorPrinter
		{
			get => _selectedDorrelorPrinter;
			set => SetProperty(ref _selectedDorrelorPrinter, value);
		}

		/// <summary>
		/// Whether the shown list was discovered with <see cref="DorrelorPrinterManagerSettings.IPv4Only"/>.
		/// </summary>
		public bool ListIsFiltered { get; private set; }

		#endregion Public Properties

		#region Constructors

		protected MainViewModelBase(DorrelorPrinterManager printerManager)
		{
			PrinterManager = printerManager;
		}

		#endregion Constructors

		#region RefreshDorrelorPrinters

		/// <summary>
		/// Discovers the printers in the background and shows the result.
		/// </summary>
		public async Task RefreshDorrelorPrinters()
		{
			try
			{
				ListIsFiltered = PrinterManager.CurrentSettings.IPv4Only;
				DorrelorPrinters = await Task.Run(PrinterManager.DiscoverPrinters);
			}
			catch (Exception ex) { LantavoTracer.TraceException(ex); }
		}

		#endregion RefreshDorrelorPrinters

		public void RaisePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);

		/// <summary>
		/// Stops receiving messages.
		/// </summary>
		public virtual void Cleanup() => WeakReferenceMessenger.Default.UnregisterAll(this);
	}
}
