using System.Collections.Generic;
using 문서생성기.ViewModel;

namespace 문서생성기.Model
{
    /// <summary>
    /// One text file of a folder, with its saved rows (_ParseList) when IsParse is true.
    /// </summary>
    public class ContentFile : ObservableObject
    {
        public string Tick { get; set; }

        public string Idx { get; set; }

        public string Name { get; set; }

        public string Content { get; set; }

        public bool IsParse { get; set; }

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public List<Parse> _ParseList = new List<Parse>();

        public ParseContent _ParseContent;
    }
}
