using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using 문서생성기.ViewModel;

namespace 문서생성기.WindowView
{
    /// <summary>
    /// The main window; its DataContext is the MainWindowViewModel that App creates.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ((MainWindowViewModel)DataContext).ChangeSizeCommand.Execute(null);
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        // A PasswordBox cannot be bound, so its text is handed to the login page here.
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = (PasswordBox)sender;
            ((OnlineLoginViewModel)passwordBox.DataContext).loginPwd = passwordBox.Password;
        }
    }
}
