using 문서생성기.ViewModel;

namespace 문서생성기.Model
{
    /// <summary>
    /// One row of the document: its original line and up to five alternatives.
    /// </summary>
    public class Parse : ObservableObject
    {
        public string InsertKeyword { get; set; } = string.Empty;

        public string ParseKeyword1 { get; set; } = string.Empty;

        public string ParseKeyword2 { get; set; } = string.Empty;

        public string ParseKeyword3 { get; set; } = string.Empty;

        public string ParseKeyword4 { get; set; } = string.Empty;

        public string ParseKeyword5 { get; set; } = string.Empty;

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; OnPropertyChanged("IsChecked"); }
        }
    }
}
