namespace 문서생성기.ViewModel
{
    /// <summary>
    /// Page view model for the sign-up page; it has no state beyond its fixed name.
    /// </summary>
    public class RegisterViewModel : ObservableObject, IPageViewModel
    {
        public string Name => "RegisterViewModel";

        public RegisterViewModel(MainWindowViewModel mainWindowViewModel)
        {
        }
    }
}
