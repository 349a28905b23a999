namespace Galtenix.Web.Client.Pages;

/// <summary>
/// Names the app page a page component is activated for, by one of the GaltenixAppPageIds.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class PageViewModelActivationAttribute : Attribute
{
    public PageViewModelActivationAttribute(string pageId)
    {
        PageId = pageId;
    }

    public string PageId { get; }
}

/// <summary>
/// Ids of the app pages, the content type names of their view models.
/// </summary>
public static class GaltenixAppPageIds
{
    public const string NewspaperCoverPage = "NewspaperCoverPage";
    public const string NewspaperLandingPage = "NewspaperLandingPage";
}
