namespace 문서생성기.ViewModel
{
    /// <summary>
    /// Page view model for my page; it has no state beyond its fixed name.
    /// </summary>
    public class OnlineMyPageViewModel : ObservableObject, IPageViewModel
    {
        public string Name => "OnlineMyPageViewModel";
    }
}
