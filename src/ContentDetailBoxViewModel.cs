/*
 * Backs a detail box showing one title and one body text, set by the constructor and replaceable
 * later through setters that call OnPropertyChanged. Its one command closes the detail window held
 * statically in Module_Main.
 */
using System.Windows.Input;
using 문서생성기.Utils;

namespace 문서생성기.ViewModel
{
    public class ContentDetailBoxViewModel : ObservableObject
    {
        private string _displayTitle;
        public string displayTitle
        {
            get { return _displayTitle; }
            set { _displayTitle = value; OnPropertyChanged("displayTitle"); }
        }

        private string _displayContent;
        public string displayContent
        {
            get { return _displayContent; }
            set { _displayContent = value; OnPropertyChanged("displayContent"); }
        }
        public ContentDetailBoxViewModel(string title, string content)
        {
            displayTitle = title;
            displayContent = content;
        }

        private ICommand _DetailOkCommand;
        public ICommand DetailOkCommand
        {
            get
            {
                if (_DetailOkCommand == null)
                {
                    // Built on first read and then reused; it reads Module_Main._DetailWindow when
                    // clicked, not when the command is created.
                    _DetailOkCommand = new RelayCommand(param => Module_Main._DetailWindow.Close());
                }
                return _DetailOkCommand;
            }
        }

        private void DetailViewOk()
        {
        }
    }
}
