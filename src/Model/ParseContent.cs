namespace 문서생성기.Model
{
    /// <summary>
    /// One generated variant: Content is saved, DisplayContent is shown on one line.
    /// </summary>
    public class ParseContent
    {
        public string Idx { get; set; }

        public string Content { get; set; }

        public string DisplayContent { get; set; }
    }
}
