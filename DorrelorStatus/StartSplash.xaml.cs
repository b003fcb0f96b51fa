using System.Windows.Controls;

namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// Interaction logic for StartSplash.xaml
	/// </summary>
	public partial class StartSplash : UserControl
	{
		/// <summary>
		/// Shows fixed banner and wait text; nothing here is data-bound.
		/// </summary>
		public StartSplash()
		{
			InitializeComponent();
		}
	}
}
