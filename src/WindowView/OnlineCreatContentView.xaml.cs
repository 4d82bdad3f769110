using System.Windows.Controls;

namespace 문서생성기.WindowView
{
    /// <summary>
    /// The content page; its DataContext is the OnlineCreatContentViewModel.
    /// </summary>
    public partial class OnlineCreatContentView : UserControl
    {
        public OnlineCreatContentView()
        {
            InitializeComponent();
        }
    }
}
