using System.ComponentModel;
using De.Lantavo.Common;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Base of the client's controllers: change notification.
    /// </summary>
    public class LantavoControllerBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether the controller's work runs asynchronously.
        /// </summary>
        protected bool IsAsync { get; }

        public LantavoControllerBase(bool async)
        {
            IsAsync = async;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
