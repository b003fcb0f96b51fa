using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Messaging;

namespace De.Lantavo.DorrelorStatus
{
	public partial class MainView : UserControl
	{
		/// <summary>
		/// Loads the XAML; state and commands arrive through data bindings, the configuration overlay
		/// follows the ConfigurationMessageObject messages.
		/// </summary>
		public MainView()
		{
			InitializeComponent();
			WeakReferenceMessenger.Default.Register<MainView, ConfigurationMessageObject>(this, (view, message) =>
				view.ConfigurationOverlay.Visibility = message.IsInConfiguration ? Visibility.Visible : Visibility.Collapsed);
		}

		private void AvailablePrinters_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (AvailablePrinters.SelectedItem != null)
			{
				((MainViewModel)DataContext).GetPrinterDetailCommand.Execute(AvailablePrinters.SelectedItem);
			}
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			WeakReferenceMessenger.Default.Send(new ConfigurationMessageObject(false));
		}
	}
}
