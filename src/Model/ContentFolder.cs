using System.Collections.Generic;
using 문서생성기.ViewModel;

namespace 문서생성기.Model
{
    /// <summary>
    /// An imported folder: its store key (Tick), its place in the list, and its text files.
    /// </summary>
    public class ContentFolder : ObservableObject
    {
        public string Tick { get; set; }

        private string _Idx;
        public string Idx
        {
            get { return _Idx; }
            set { _Idx = value; OnPropertyChanged("Idx"); }
        }

        public string Name { get; set; }

        public int FileCount { get; set; }

        public List<ContentFile> FileList { get; set; } = new List<ContentFile>();

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; OnPropertyChanged("IsChecked"); }
        }
    }
}
