/*
 * Page view model exposing only a constant Name string.
 */
namespace 문서생성기.ViewModel
{
    public class LoadingViewModel : ObservableObject, IPageViewModel
    {
        public string Name
        {
            get { return "LoadingViewModel"; }
        }
    }
}
