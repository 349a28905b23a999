namespace Galtenix.Web.Shared.Json.ContentArea
{
    /// <summary>
    /// One item of a content area: its content type name and its view model.
    /// </summary>
    public class ContentAreaItem
    {
        public ContentAreaItem(object content)
        {
            Content = content;
        }

        public string ContentType { get; set; }

        public object Content { get; set; }
    }
}
