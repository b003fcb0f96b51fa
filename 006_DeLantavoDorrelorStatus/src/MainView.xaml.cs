using System.Windows.Controls;

namespace De.Lantavo.DorrelorStatus
{
	public partial class MainView : UserControl
	{
		/// <summary>
		/// Only loads the XAML; state and commands arrive through data bindings.
		/// </summary>
		public MainView()
		{
			InitializeComponent();
		}
	}
}
