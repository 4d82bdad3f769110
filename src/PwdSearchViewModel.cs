namespace 문서생성기.ViewModel
{
    /// <summary>
    /// Page view model for the password search page; it has no state beyond its fixed name.
    /// </summary>
    public class PwdSearchViewModel : ObservableObject, IPageViewModel
    {
        public string Name => "PwdSearchViewModel";

        public PwdSearchViewModel(MainWindowViewModel mainWindowViewModel)
        {
        }
    }
}
