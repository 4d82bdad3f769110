/*
 * Runs the login page. The id is bound with change notification; the password arrives from the
 * main window's PasswordBox handler. Login checks both for empty before calling SignInServer. On
 * success it sets the program-wide IsLogin flag, changes the main window's login label and moves
 * the page area to the content page. The sign-up and password search commands only switch pages
 * through the MainWindowViewModel given to the constructor.
 */
using System.Windows.Input;
using 문서생성기.Utils;

namespace 문서생성기.ViewModel
{
    /// <summary>
    /// The login page, the only place that signs in. From here the sign-up and password search
    /// pages open.
    /// </summary>
    public class OnlineLoginViewModel : ObservableObject, IPageViewModel
    {
        public string Name => "OnlineLoginViewModel";

        /// <summary>
        /// Shared main view model, used for page switching and the login label. It is never
        /// replaced after construction.
        /// </summary>
        private MainWindowViewModel mainWindowViewModel;

        public OnlineLoginViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
        }

        private string _loginId = string.Empty;
        public string loginId
        {
            get { return _loginId; }
            set { _loginId = value; OnPropertyChanged("loginId"); }
        }

        /// <summary>
        /// Set by the view from its password box.
        /// </summary>
        public string loginPwd { get; set; } = string.Empty;

        private ICommand _LoginCommand;
        public ICommand LoginCommand
        {
            get
            {
                if (_LoginCommand == null)
                {
                    // Each command is made on its first read and then kept, so every binding gets
                    // the same instance.
                    _LoginCommand = new RelayCommand(param => Login());
                }
                return _LoginCommand;
            }
        }

        private ICommand _SignUpCommand;
        public ICommand SignUpCommand
        {
            get
            {
                if (_SignUpCommand == null)
                {
                    // "signUp" and "pwdSearch" are passed with their page view models as
                    // TabChangeView takes them; this page checks nothing first.
                    _SignUpCommand = new RelayCommand(param => mainWindowViewModel.TabChangeView("signUp", mainWindowViewModel.registerViewModel));
                }
                return _SignUpCommand;
            }
        }

        private ICommand _PwdSearchCommand;
        public ICommand PwdSearchCommand
        {
            get
            {
                if (_PwdSearchCommand == null)
                {
                    _PwdSearchCommand = new RelayCommand(param => mainWindowViewModel.TabChangeView("pwdSearch", mainWindowViewModel.pwdSearchViewModel));
                }
                return _PwdSearchCommand;
            }
        }

        /// <summary>
        /// The checks run as id, password, then server, and the first failure shows its message and
        /// returns. IsLogin, the label and the page stay as they were. An id of only spaces is not
        /// empty, so it reaches the server.
        /// </summary>
        private void Login()
        {
            if (loginId.Equals(string.Empty))
            {
                Module_Main.ShowMessageBox("", "아이디를 입력해주세요.");
                return;
            }
            if (loginPwd.Equals(string.Empty))
            {
                Module_Main.ShowMessageBox("", "비밀번호를 입력해주세요.");
                return;
            }
            if (!SignInServer.SignIn(loginId, loginPwd))
            {
                Module_Main.ShowMessageBox("", "로그인에 실패하였습니다.");
                return;
            }
            // The flag and label are set before the page switch, so the content page already sees
            // the signed-in state when it is shown.
            Module_Main.IsLogin = true;
            mainWindowViewModel.loginState = " 로그아웃";
            mainWindowViewModel.TabChangeView("work", mainWindowViewModel.onlineCreatContentViewModel);
        }
    }
}
