using System.Windows;
using H.NotifyIcon;
using 문서생성기.ViewModel;
using 문서생성기.WindowView;

namespace 문서생성기
{
    /// <summary>
    /// The start: builds the main window and the tray icon and joins them to their view models.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindowViewModel mainWindowViewModel = new MainWindowViewModel();
            MainWindow mainWindow = new MainWindow();
            mainWindow.DataContext = mainWindowViewModel;
            Module_Main._MainWindow = mainWindow;

            TaskbarIcon notifyIcon = (TaskbarIcon)FindResource("NotifyIcon");
            notifyIcon.DataContext = new NotifyIconViewModel { mainWindowModel = mainWindowViewModel };
            notifyIcon.ForceCreate();
            mainWindowViewModel.notifyIcon = notifyIcon;

            mainWindow.Show();
        }
    }
}
