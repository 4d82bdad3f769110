/*
 * Drives the main window shell. It builds every page view model once, keeps them in a list, and
 * exposes the one being shown through currentPageViewModel. Menu commands go through
 * TabChangeView, which checks the shared login flag in Module_Main, recolors the side menu through
 * string-valued properties, and then hands the page to ChangeWorkViewModel. Other commands act on
 * the static windows held by Module_Main: they maximize, minimize, close or collapse the side
 * panel, and resizing is forwarded to the content-creation page. All visual state is kept as
 * strings such as color names, image paths and "Visible"/"Hidden".
 */
using H.NotifyIcon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using 문서생성기.Utils;


namespace 문서생성기.ViewModel
{
    public class MainWindowViewModel : ObservableObject
    {
        public TaskbarIcon notifyIcon { get; set; } = null;
        public OnlineLoginViewModel onlineLoginViewModel { get; set; } = null;
        public OnlineCreatContentViewModel onlineCreatContentViewModel { get; set; } = null;
        public OnlineMyPageViewModel onlineMyPageViewModel { get; set; } = null;
        public LoadingViewModel loadingViewModel { get; set; } = null;
        public NoticeViewModel noticeViewModel { get; set; } = null;

        public RegisterViewModel registerViewModel { get; set; } = null;

        public PwdSearchViewModel pwdSearchViewModel { get; set; } = null;

        private IPageViewModel _currentPageViewModel;
        private List<IPageViewModel> _pageViewModels;
        private ICommand _NoticeCommand;
        /// <summary>
        /// Commands are created on first read and cached in their backing field, so every binding
        /// gets the same instance.
        /// </summary>
        public ICommand NoticeCommand
        {
            get
            {
                if (_NoticeCommand == null)
                {
                    _NoticeCommand = new RelayCommand(param => TabChangeView("notice", noticeViewModel));
                }
                return _NoticeCommand;
            }
        }
        private ICommand _ChangeSizeCommand;
        public ICommand ChangeSizeCommand
        {
            get
            {
                if (_ChangeSizeCommand == null)
                {
                    _ChangeSizeCommand = new RelayCommand(param => ChangeSize());
                }
                return _ChangeSizeCommand;
            }
        }
        private ICommand _WindowMinimizeCommand;
        public ICommand WindowMinimizeCommand
        {
            get
            {
                if (_WindowMinimizeCommand == null)
                {
                    // Minimize and close act on the static Module_Main._MainWindow, not on
                    // whichever window raised the command.
                    _WindowMinimizeCommand = new RelayCommand(param => Module_Main.WindowMiniMize(Module_Main._MainWindow));
                }
                return _WindowMinimizeCommand;
            }
        }
        private ICommand _WindowRestoreCommand;
        public ICommand WindowRestoreCommand
        {
            get
            {
                if (_WindowRestoreCommand == null)
                {
                    // Routes through WindowResotre, which toggles the sub window instead of the
                    // main one whenever a sub window exists.
                    _WindowRestoreCommand = new RelayCommand(param => WindowResotre());
                }
                return _WindowRestoreCommand;
            }
        }
        private ICommand _WindowCloseCommand;
        public ICommand WindowCloseCommand
        {
            get
            {
                if (_WindowCloseCommand == null)
                {
                    _WindowCloseCommand = new RelayCommand(param => Module_Main.WindowClose(Module_Main._MainWindow));
                }
                return _WindowCloseCommand;
            }
        }
        private ICommand _MyPageCommand;
        public ICommand MyPageCommand
        {
            get
            {
                if (_MyPageCommand == null)
                {
                    // My Page and the create tab are both gated inside TabChangeView, so without a
                    // login these commands only show a prompt.
                    _MyPageCommand = new RelayCommand(p => TabChangeView("myPage", onlineMyPageViewModel));
                }
                return _MyPageCommand;
            }
        }

        private ICommand _LogOutCommand;
        public ICommand LogOutCommand
        {
            get
            {
                if (_LogOutCommand == null)
                {
                    // Passes the login page as the target; TabChangeView may still cancel before
                    // switching if the user declines the confirmation.
                    _LogOutCommand = new RelayCommand(p => TabChangeView("logOut", onlineLoginViewModel));
                }
                return _LogOutCommand;
            }
        }
        private ICommand _HideCommand;
        public ICommand HideCommand
        {
            get
            {
                if (_HideCommand == null)
                {
                    _HideCommand = new RelayCommand(param => HideGrid());
                }
                return _HideCommand;
            }
        }
        private ICommand _CreateContentTabCommand;
        public ICommand CreateContentTabCommand
        {
            get
            {
                if (_CreateContentTabCommand == null)
                {
                    _CreateContentTabCommand = new RelayCommand(param => TabChangeView("work", onlineCreatContentViewModel));
                }
                return _CreateContentTabCommand;
            }
        }

        /// <summary>
        /// Backing fields for the two gradient stops of the create-content tab; they start null,
        /// not "Transparent", until the first TabChangeView call sets them.
        /// </summary>
        private string _creatContentTabGradientStart;
        private string _creatContentTabGradientEnd;
        /// <summary>
        /// Sets every menu-appearance property for the chosen tab and then shows viewModel through
        /// ChangeWorkViewModel. The recognized values are "myPage", "work", "logOut", "notice",
        /// "signUp" and "pwdSearch". Any other string skips the recoloring and only switches the
        /// page, and a null type throws NullReferenceException at the first Equals. A branch that
        /// returns early leaves both the colors and the current page as they were.
        /// </summary>
        public void TabChangeView(string type, IPageViewModel viewModel)
        {
            if (type.Equals("myPage"))
            {
                // When Module_Main.IsLogin is false the user gets a prompt and nothing changes;
                // otherwise the menu switches to the logged-in layout with the My Page item
                // highlighted.
                if (!Module_Main.IsLogin && !type.Equals("loading"))
                {
                    Module_Main.ShowMessageBox("", "로그인을 진행해주세요.");
                    return;
                }
                loginState = " 로그아웃";
                myPageColor = "#3b3d4c";
                noticeColor = "Transparent";
                logOutColor = "Transparent";
                creatContentTabGradientStart = "Transparent";
                creatContentTabGradientEnd = "Transparent";
                createMenuBackground = "Transparent";
                creatMenuFontColor = "#676767";
                creatMenuImgSource = "/Resources/Ico_Storage_off.png";
                loginBeforeInfo = "Hidden";
                loginAfterInfo = "Visible";
            }
            else if (type.Equals("work"))
            {
                // This is the same login gate as My Page, so without a login the work page is
                // never shown.
                if (!Module_Main.IsLogin && !type.Equals("loading"))
                {
                    Module_Main.ShowMessageBox("", "로그인을 진행해주세요.");
                    return;
                }
                myPageColor = "Transparent";
                noticeColor = "Transparent";
                logOutColor = "Transparent";
                // Only this branch gives the create tab its gradient, green background, white text
                // and the "on" icon; every other recognized branch resets them to the off look.
                creatContentTabGradientStart = "#3b3d4c";
                creatContentTabGradientEnd = "#38bb95";
                createMenuBackground = "#38bb95";
                creatMenuFontColor = "White";
                creatMenuImgSource = "/Resources/Ico_Storage_on.png";
                loginBeforeInfo = "Hidden";
                loginAfterInfo = "Visible";
            }
            else if (type.Equals("logOut"))
            {
                // Confirmation is asked only when logged in. The answer is read from
                // Module_Main.IsYesNo right after ShowQuestionBox returns, and a false value keeps
                // everything unchanged.
                if (Module_Main.IsLogin)
                {
                    Module_Main.ShowQuestionBox("", "로그아웃하시겠습니까?");
                    if (!Module_Main.IsYesNo)
                        return;
                }
                // When not logged in the branch runs without asking, so the logOut route then just
                // shows the login page with the logout item highlighted.
                loginState = " 로그인";
                myPageColor = "Transparent";
                noticeColor = "Transparent";
                logOutColor = "#3b3d4c";
                creatContentTabGradientStart = "Transparent";
                creatContentTabGradientEnd = "Transparent";
                createMenuBackground = "Transparent";
                creatMenuFontColor = "#676767";
                creatMenuImgSource = "/Resources/Ico_Storage_off.png";
                loginBeforeInfo = "Visible";
                loginAfterInfo = "Hidden";
                // The flag is cleared last; from here on the My Page and work gates reject access
                // until something sets IsLogin again.
                Module_Main.IsLogin = false;
            }
            else if (type.Equals("notice"))
            {
                // Notice needs no login, yet it keeps the after-login info panel visible
                // regardless of IsLogin.
                myPageColor = "Transparent";
                noticeColor = "#3b3d4c";
                logOutColor = "Transparent";
                creatContentTabGradientStart = "Transparent";
                creatContentTabGradientEnd = "Transparent";
                createMenuBackground = "Transparent";
                creatMenuFontColor = "#676767";
                creatMenuImgSource = "/Resources/Ico_Storage_off.png";
                loginBeforeInfo = "Hidden";
                loginAfterInfo = "Visible";
            }
            else if (type.Equals("signUp"))
            {
                // Sign-up and password search use the same neutral layout: nothing highlighted,
                // the create tab off, and the after-login panel visible.
                myPageColor = "Transparent";
                noticeColor = "Transparent";
                logOutColor = "Transparent";
                creatContentTabGradientStart = "Transparent";
                creatContentTabGradientEnd = "Transparent";
                createMenuBackground = "Transparent";
                creatMenuFontColor = "#676767";
                creatMenuImgSource = "/Resources/Ico_Storage_off.png";
                loginBeforeInfo = "Hidden";
                loginAfterInfo = "Visible";
            }
            else if (type.Equals("pwdSearch"))
            {
                myPageColor = "Transparent";
                noticeColor = "Transparent";
                logOutColor = "Transparent";
                creatContentTabGradientStart = "Transparent";
                creatContentTabGradientEnd = "Transparent";
                createMenuBackground = "Transparent";
                creatMenuFontColor = "#676767";
                creatMenuImgSource = "/Resources/Ico_Storage_off.png";
                loginBeforeInfo = "Hidden";
                loginAfterInfo = "Visible";
            }

            // Reached by every path that did not return early, including unrecognized type values.
            ChangeWorkViewModel(viewModel);
        }

        /// <summary>
        /// Menu highlight colors. Each starts "Transparent", and TabChangeView sets at most one of
        /// the three to "#3b3d4c".
        /// </summary>
        private string _logOutColor = "Transparent";
        public string logOutColor
        {
            get { return _logOutColor; }
            set { _logOutColor = value; RaisePropertyChanged("logOutColor"); }
        }

        private string _noticeColor = "Transparent";
        public string noticeColor
        {
            get { return _noticeColor; }
            set { _noticeColor = value; RaisePropertyChanged("noticeColor"); }
        }
        private string _myPageColor = "Transparent";
        public string myPageColor
        {
            get { return _myPageColor; }
            set { _myPageColor = value; RaisePropertyChanged("myPageColor"); }
        }

        /// <summary>
        /// Start and end widths kept as strings; HideGrid rewrites both from the window's
        /// ActualWidth. The defaults differ by 168, the same offset HideGrid uses (1100 − 168 =
        /// 932).
        /// </summary>
        private string _fromWidth = "932";
        public string fromWidth
        {
            get { return _fromWidth; }
            set { _fromWidth = value; RaisePropertyChanged("fromWidth"); }
        }

        private string _toWidth = "1100";
        public string toWidth
        {
            get { return _toWidth; }
            set { _toWidth = value; RaisePropertyChanged("toWidth"); }
        }

        /// <summary>
        /// Visibility names for the before-login and after-login panels; every TabChangeView branch
        /// sets the two opposite to each other.
        /// </summary>
        private string _loginAfterInfo = "Hidden";
        public string loginAfterInfo
        {
            get { return _loginAfterInfo; }
            set { _loginAfterInfo = value; RaisePropertyChanged("loginAfterInfo"); }
        }

        private string _loginBeforeInfo = "Visible";
        public string loginBeforeInfo
        {
            get { return _loginBeforeInfo; }
            set { _loginBeforeInfo = value; RaisePropertyChanged("loginBeforeInfo"); }
        }

        public string creatContentTabGradientStart
        {
            get { return _creatContentTabGradientStart; }
            set { _creatContentTabGradientStart = value; RaisePropertyChanged("creatContentTabGradientStart"); }
        }

        public string creatContentTabGradientEnd
        {
            get { return _creatContentTabGradientEnd; }
            set { _creatContentTabGradientEnd = value; RaisePropertyChanged("creatContentTabGradientEnd"); }
        }

        /// <summary>
        /// Menu caption toggled between the login and logout texts. Only the My Page and logOut
        /// branches change it, so the work branch leaves the previous caption in place.
        /// </summary>
        private string _loginState = " 로그인";
        public string loginState
        {
            get { return _loginState; }
            set { _loginState = value; RaisePropertyChanged("loginState"); }
        }

        /// <summary>
        /// HideGrid toggles this between "Visible" and "Hidden" and treats any value other than
        /// "Visible" as hidden.
        /// </summary>
        private string _hide = "Visible";
        public string hide
        {
            get { return _hide; }
            set { _hide = value; RaisePropertyChanged("hide"); }
        }
        private string _winState = string.Empty;

        /// <summary>
        /// Set to "Normal" or "Max" only when the main window itself is toggled; maximizing a sub
        /// window leaves it unchanged.
        /// </summary>
        public string winState
        {
            get { return _winState; }
            set { _winState = value; OnPropertyChanged("winState"); }
        }

        private string _creatMenuFontColor = "#676767";

        public string creatMenuFontColor
        {
            get { return _creatMenuFontColor; }
            set { _creatMenuFontColor = value; RaisePropertyChanged("creatMenuFontColor"); }
        }

        private string _creatMenuImgSource = "/Resources/Ico_Storage_off.png";

        public string creatMenuImgSource
        {
            get { return _creatMenuImgSource; }
            set { _creatMenuImgSource = value; RaisePropertyChanged("creatMenuImgSource"); }
        }

        private string _createMenuBackground = "Transparent";

        public string createMenuBackground
        {
            get { return _createMenuBackground; }
            set { _createMenuBackground = value; RaisePropertyChanged("createMenuBackground"); }
        }

        /// <summary>
        /// Column index and span for the main grid. They are "1"/"1" beside the side panel and
        /// "0"/"2" when HideGrid collapses it, since a span of 2 from column 0 covers columns 0 and
        /// 1.
        /// </summary>
        private string _mainGridColumnSpan = "1";
        public string mainGridColumnSpan
        {
            get { return _mainGridColumnSpan; }
            set { _mainGridColumnSpan = value; RaisePropertyChanged("mainGridColumnSpan"); }
        }

        private string _mainGridColumnIdx = "1";
        public string mainGridColumnIdx
        {
            get { return _mainGridColumnIdx; }
            set { _mainGridColumnIdx = value; RaisePropertyChanged("mainGridColumnIdx"); }
        }

        private string _mailTitle = "로그인창";

        public string mailTitle
        {
            get { return _mailTitle; }
            set { _mailTitle = value; RaisePropertyChanged("mailTitle"); }
        }

        /// <summary>
        /// Builds every page once; the login page is shown first.
        /// </summary>
        public MainWindowViewModel()
        {
            Module_Main.ReadEnvironmentInfo();
            // Environment info is read first. Pages that receive this instance are built one at a
            // time, so while OnlineLoginViewModel's constructor runs, onlineCreatContentViewModel
            // and the later page properties are still null.
            pageViewModels.Add(onlineLoginViewModel = new OnlineLoginViewModel(this));
            pageViewModels.Add(onlineCreatContentViewModel = new OnlineCreatContentViewModel(this));
            pageViewModels.Add(loadingViewModel = new LoadingViewModel());
            pageViewModels.Add(onlineMyPageViewModel = new OnlineMyPageViewModel());
            pageViewModels.Add(noticeViewModel = new NoticeViewModel());
            pageViewModels.Add(registerViewModel = new RegisterViewModel(this));
            pageViewModels.Add(pwdSearchViewModel = new PwdSearchViewModel(this));


            winState = "Normal";
            // Setting the property rather than the field raises the change notification for the
            // initial page.
            currentPageViewModel = onlineLoginViewModel;
        }

        public IPageViewModel currentPageViewModel
        {
            get
            {
                return _currentPageViewModel;
            }
            set
            {
                // Reassigning the page already shown raises no notification.
                if (_currentPageViewModel != value)
                {
                    _currentPageViewModel = value;
                    OnPropertyChanged("currentPageViewModel");
                }
            }
        }

        /// <summary>
        /// Created lazily on first access, so the constructor's Add calls work without a separate
        /// initialization.
        /// </summary>
        public List<IPageViewModel> pageViewModels
        {
            get
            {
                if (_pageViewModels == null)
                    _pageViewModels = new List<IPageViewModel>();

                return _pageViewModels;
            }
        }

        private void ChangeSize()
        {
            // Hands the main window to the content page. It runs after every maximize or restore
            // toggle and through ChangeSizeCommand.
            onlineCreatContentViewModel.ChangeSize(Module_Main._MainWindow);
        }

        public void WindowResotre()
        {
            // With a sub window open, the toggle targets that window and leaves the main window
            // and winState alone.
            if (Module_Main._SubWindow == null)
            {
                // Only Normal maximizes; a Maximized or Minimized window goes back to Normal.
                if (Module_Main._MainWindow.WindowState == System.Windows.WindowState.Normal)
                {
                    Module_Main._MainWindow.WindowState = System.Windows.WindowState.Maximized;
                    winState = "Max";
                }
                else
                {
                    Module_Main._MainWindow.WindowState = System.Windows.WindowState.Normal;
                    winState = "Normal";
                }
            }
            else
            {
                if (Module_Main._SubWindow.WindowState == System.Windows.WindowState.Normal)
                {
                    Module_Main._SubWindow.WindowState = System.Windows.WindowState.Maximized;
                }
                else
                {
                    Module_Main._SubWindow.WindowState = System.Windows.WindowState.Normal;
                }
            }
            // Runs in both branches, so the content page is resized even when only the sub window
            // changed.
            ChangeSize();
        }

        public void HideGrid()
        {
            // When collapsing, the width pair runs from the current width down by 168: ActualWidth
            // 1100 gives fromWidth "1100" and toWidth "932". Expanding reverses the pair, from
            // "932" to "1100".
            if (hide == "Visible")
            {
                hide = "Hidden";
                mainGridColumnIdx = "0";
                mainGridColumnSpan = "2";
                fromWidth = Module_Main._MainWindow.ActualWidth.ToString();
                toWidth = (Module_Main._MainWindow.ActualWidth - 168).ToString();
            }
            else
            {
                hide = "Visible";
                mainGridColumnIdx = "1";
                mainGridColumnSpan = "1";
                fromWidth = (Module_Main._MainWindow.ActualWidth - 168).ToString();
                toWidth = (Module_Main._MainWindow.ActualWidth).ToString();
            }
        }

        public void ChangeWorkViewModel(IPageViewModel viewModel)
        {
            // Pages not built in the constructor are appended once, so a caller may pass a new
            // page instance; this method never adds the same reference twice.
            if (!pageViewModels.Contains(viewModel))
                pageViewModels.Add(viewModel);

            // The lookup compares references, so it returns the instance just ensured to be in the
            // list; a null viewModel ends up showing no page.
            currentPageViewModel = pageViewModels.FirstOrDefault(vm => vm == viewModel);
        }
    }
}
