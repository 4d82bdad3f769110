/*
 * Supplies a bindable text and four commands. They show or hide the main window together with any
 * sub and extended windows Module_Main holds, log out through the main view model, or shut down
 * the application. DelegateCommand is a minimal ICommand that runs a parameterless action,
 * optionally gated by CanExecuteFunc.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace 문서생성기.ViewModel
{
    public class NotifyIconViewModel : ObservableObject
    {
        public MainWindowViewModel mainWindowModel { get; set; } = null;
        protected string _NotifyText = "문서 생성 프로그램";
        public string NotifyText
        {
            get { return _NotifyText; }
            set { _NotifyText = value; OnPropertyChanged("NotifyText"); }
        }

        /// <summary>
        /// Each read of the property returns a new DelegateCommand instance.
        /// </summary>
        public ICommand ShowWindowCommand
        {
            get
            {
                return new DelegateCommand
                {
                    CommandAction = () =>
                    {
                        // Reassigns Application.Current.MainWindow to the stored main window
                        // before showing it, so HideWindowCommand later hides that window.
                        Application.Current.MainWindow = Module_Main._MainWindow;
                        Application.Current.MainWindow.Show();

                        if (Module_Main._SubWindow != null)
                            Module_Main._SubWindow.Show();

                        if (Module_Main._ExtendWindow != null)
                            Module_Main._ExtendWindow.Show();

                        return;
                    }
                };
            }
        }

        public ICommand HideWindowCommand
        {
            get
            {
                return new DelegateCommand
                {
                    CommandAction = () =>
                    {
                        // Hides whatever Application.Current.MainWindow is at that moment, then
                        // any sub and extended windows; the null checks allow those two to be
                        // absent.
                        Application.Current.MainWindow.Hide();
                        if (Module_Main._SubWindow != null)
                            Module_Main._SubWindow.Hide();

                        if (Module_Main._ExtendWindow != null)
                            Module_Main._ExtendWindow.Hide();

                        return;
                    }
                };
            }
        }

        public ICommand ExitApplicationCommand
        {
            get
            {
                return new DelegateCommand { CommandAction = () => ExitApplication() };
            }
        }

        public ICommand LogoutCommand
        {
            get
            {
                // Reads mainWindowModel when run, so that property must be set beforehand; it
                // starts as null.
                return new DelegateCommand { CommandAction = () =>
                {
                    // Runs only when signed in; TabChangeView asks before logging out.
                    if(Module_Main.IsLogin)
                        mainWindowModel.TabChangeView("logOut", mainWindowModel.onlineLoginViewModel);
                } };
            }
        }

        public void ExitApplication()
        {
            Application.Current.Shutdown();
        }
    }


    public class DelegateCommand : ICommand
    {
        public Action CommandAction { get; set; }
        public Func<bool> CanExecuteFunc { get; set; }

        /// <summary>
        /// Throws NullReferenceException if CommandAction was never set.
        /// </summary>
        public void Execute(object parameter) { CommandAction(); }
        public bool CanExecute(object parameter)
        {
            // With no CanExecuteFunc the command is always enabled.
            return CanExecuteFunc == null || CanExecuteFunc();
        }
        /// <summary>
        /// Forwards to CommandManager.RequerySuggested, so WPF asks CanExecute again on its own
        /// input events rather than on an explicit raise.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
