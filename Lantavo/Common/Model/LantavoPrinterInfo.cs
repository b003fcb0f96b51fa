namespace De.Lantavo.Common.Model
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A printer as the server knows it, with its state; base of the installed printer.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrinterInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Creates the printer with an empty state.
        /// </summary>
        public LantavoPrinterInfo()
        {
            PrinterStateInfo = new LantavoPrinterStateInfo();
        }

        /// <summary>
        /// Gets or sets the state of the printer.
        /// </summary>
        [DataMember]
        public LantavoPrinterStateInfo PrinterStateInfo { get; set; }

        /// <summary>
        /// Raised when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
