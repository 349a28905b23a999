namespace Galtenix.Web.Shared.ViewModels.Pages
{
    /// <summary>
    /// A page that shows one item picked by the last segment of its URL (a job, a press release, a station).
    /// </summary>
    public interface IDynamicItemPage
    {
        string ItemId { get; set; }
    }
}
