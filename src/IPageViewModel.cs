namespace 문서생성기.ViewModel
{
    /// <summary>
    /// A page that MainWindowViewModel can show in its page area.
    /// </summary>
    public interface IPageViewModel
    {
        string Name { get; }
    }
}
