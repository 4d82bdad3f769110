/*
 * Page view model exposing a constant Name through IPageViewModel.
 */
namespace 문서생성기.ViewModel
{
    public class NoticeViewModel : ObservableObject, IPageViewModel
    {
        public string Name => "NoticeViewModel";

        public void Initialize()
        {
        }
    }
}
