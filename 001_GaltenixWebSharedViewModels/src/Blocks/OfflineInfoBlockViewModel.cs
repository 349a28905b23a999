/*
 * Describes an offline info block that holds only a clear button's text.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "OfflineInfoBlock")]
    public class OfflineInfoBlockViewModel : BlockBaseViewModel
    {
        public string ClearButtonText { get; set; }
    }
}
