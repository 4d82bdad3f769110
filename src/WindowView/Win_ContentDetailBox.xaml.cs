using System.Windows;

namespace 문서생성기.WindowView
{
    /// <summary>
    /// The detail popup; its DataContext is a ContentDetailBoxViewModel.
    /// </summary>
    public partial class Win_ContentDetailBox : Window
    {
        public Win_ContentDetailBox()
        {
            InitializeComponent();
        }
    }
}
