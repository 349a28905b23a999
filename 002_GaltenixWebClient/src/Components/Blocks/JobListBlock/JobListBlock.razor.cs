/*
 * Renders the jobs that JobListComponentBase loads. The wrapper div stays empty until loading is
 * done, then shows one entry per job, an offline notice, or a message that there are no vacancies.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks.JobListBlock;

/// <summary>
/// All open jobs, each linking to the job page with its id, with its duration and last
/// application day.
/// </summary>
public class JobListBlock : JobListComponentBase<JobListBlockViewModel>
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "joblist-block");
        // Loaded stays false until the browser-side load finishes, and it is never set when the
        // base skips loading, so the wrapper renders empty then.
        if (Loaded)
        {
            // Jobs take precedence over Offline: any jobs that arrived are shown even if Offline
            // is set.
            if (Jobs?.Any() == true)
            {
                foreach (var job in Jobs)
                {
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "joblist-item");
                    builder.OpenElement(4, "a");
                    builder.AddAttribute(5, "class", "text-lg");
                    // The job id is appended directly to the job page URL, so "/jobb/" and "42"
                    // give "/jobb/42". A missing job page leaves only the id as the href.
                    builder.AddAttribute(6, "href", ViewModel?.Jobpage?.Url + job.Id);
                    builder.AddContent(7, job.Title);
                    builder.CloseElement();
                    builder.OpenElement(8, "div");
                    builder.AddAttribute(9, "class", "excerpt");
                    builder.AddContent(10, job.Duration);
                    builder.CloseElement();
                    builder.OpenElement(11, "div");
                    // The date uses a fixed year-month-day pattern whatever the culture.
                    builder.AddContent(12, "Sista ansökningsdag: " + job.Date.ToString("yyyy-MM-dd"));
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else if (Offline)
            {
                builder.OpenElement(13, "p");
                builder.AddMarkupContent(14, "<i class=\"icon-offline\"></i> ");
                builder.AddContent(15, Constants.Texts.JobsOfflineMessage);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(16, "p");
                builder.AddContent(17, "Det finns inga lediga tjänster just nu.");
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }
}
