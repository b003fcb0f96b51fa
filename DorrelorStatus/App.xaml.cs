using System.Windows;
using AppResources = De.Lantavo.DorrelorStatus.Properties.Resources;

namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// Starts the Status Manager: shows the splash while the first discovery runs, then the main view.
	/// </summary>
	public partial class App : Application
	{
		protected override async void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);
			var viewModel = new MainViewModel(new DorrelorPrinterManager());
			var window = new Window { Title = AppResources.AppTitle, Width = 800, Height = 500, Content = new StartSplash() };
			window.Closed += (sender, args) => viewModel.Cleanup();
			window.Show();
			await viewModel.RefreshDorrelorPrinters();
			window.Content = new MainView { DataContext = viewModel };
		}
	}
}
