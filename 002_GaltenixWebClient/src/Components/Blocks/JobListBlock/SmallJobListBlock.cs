/*
 * Renders a compact job listing block: a title heading, then, once Loaded is true, up to five
 * jobs, each with a link, its duration and its last application date, followed by a link to the
 * full job list showing the total job count. When there are no jobs, it shows an offline notice if
 * Offline is set, otherwise the view model's empty text. ViewModel, Jobs, Loaded and Offline are
 * inherited from the base class, which must set them before rendering is meaningful.
 */
namespace Galtenix.Web.Client.Components.Blocks.JobListBlock
{
    public class SmallJobListBlock : SmallJobListBlockBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "small-joblist-block");
            __builder.OpenElement(2, "span");
            __builder.AddAttribute(3, "class", "h2");
            __builder.AddContent(4, ViewModel.Title);
            __builder.CloseElement();
            // Until Loaded is true, only the heading renders, so a block still fetching data shows
            // no empty text or offline notice.
            if (Loaded)
            {
                
    // The null-conditional check treats a null Jobs the same as an empty one, so both fall through
    // to the offline or empty-text branch.
    if(Jobs?.Any() == true)
    {
        // Only the first five jobs are shown; with 12 jobs, five items render while the link below
        // reports 12.
        foreach (var job in Jobs.Take(5))
        {
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "joblist-item");
            __builder.OpenElement(7, "a");
            // The job id is appended straight onto the job page URL with no separator, so that URL
            // must already end where an id can follow.
            __builder.AddAttribute(8, "href", ViewModel.Jobpage.Url + job.Id);
            __builder.AddContent(9, job.Title);
            __builder.CloseElement();
            __builder.AddMarkupContent(10, "\n                    ");
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "excerpt");
            __builder.AddContent(13, job.Duration);
            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\n                    ");
            __builder.OpenElement(15, "div");
            __builder.AddMarkupContent(16, "Sista ansökningsdag: ");
            __builder.OpenElement(17, "span");
            __builder.AddAttribute(18, "style", "white-space: nowrap;");
            // The date is written as year-month-day, and the nowrap style keeps it on one line.
            __builder.AddContent(19, job.Date.ToString("yyyy-MM-dd"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // The link to all jobs is left out when no job list page is set.
        if(ViewModel.JobListpage != null)
        {
            __builder.OpenElement(20, "a");
            __builder.AddAttribute(21, "class", "arrow-link");
            __builder.AddAttribute(22, "href", ViewModel.JobListpage.Url);
            __builder.OpenElement(23, "span");
            __builder.AddAttribute(24, "class", "arrow-link__text");
            __builder.AddMarkupContent(25, "<span class=\"icon-arrow-dash-right\"></span>Alla lediga tjänster (");
            // The count comes from the whole Jobs sequence, not the five shown above.
            __builder.AddContent(26, Jobs.Count());
            __builder.AddContent(27, ")");
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
    else if (Offline)
    {
        __builder.OpenElement(28, "p");
        __builder.AddMarkupContent(29, "<i class=\"icon-offline\"></i> ");
        __builder.AddContent(30, "Jobb är inte tillgängliga när du är offline.");
        __builder.CloseElement();
    }
    else
    {
        __builder.OpenElement(31, "p");
        __builder.AddContent(32, ViewModel.EmptyText);
        __builder.CloseElement();
    }
            }
            __builder.CloseElement();
        }
    }
}
