using System.ComponentModel;

namespace 문서생성기.ViewModel
{
    /// <summary>
    /// Base of the view models and models: raises PropertyChanged for the named property.
    /// OnPropertyChanged and RaisePropertyChanged do the same; the view models call both.
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
