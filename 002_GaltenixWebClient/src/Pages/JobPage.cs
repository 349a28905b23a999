/*
 * Renders a job vacancy page once the job has finished loading, and shows a fixed not-found layout
 * when no vacancy was found. Otherwise it builds a main element with an optional back link and
 * breadcrumbs ending in the vacancy title. Below that comes a two-column row: a quick-info panel
 * with an apply button on one side, and the title, description and share modal on the other. A
 * bottom block area closes the page. VacancyModel supplies all vacancy fields, while ViewModel
 * supplies only the back link and the bottom area, so either one can be present without the other.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;

namespace Galtenix.Web.Client.Pages;

public class JobPage : JobPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {

        // Nothing renders until JobLoaded is true; only after that does a null VacancyModel mean
        // the vacancy was not found, rather than not yet loaded.
        if (JobLoaded)
        {
            if (VacancyModel == null)
            {
                // The not-found layout is one static markup block with a breadcrumb ending in 404
                // and a link to the site root. Returning here skips the main element, the bottom
                // area and every VacancyModel access below, which would otherwise dereference
                // null.
                __builder.AddMarkupContent(0, "<main class=\"articlepage tabpage\"><div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12\"><nav aria-label=\"breadcrumb\" b-sgkd9xvfi7><ol class=\"breadcrumb\" b-sgkd9xvfi7><li class=\"breadcrumb-item\" b-sgkd9xvfi7><a href=\"/\" class=\"active\">Galtenix</a></li><li class=\"breadcrumb-item active\" aria-current=\"page\" b-sgkd9xvfi7>404</li></ol></nav></div></div></div>\n    <div class=\"articlepage__content top-content fullwidth-box\"><div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12 col-md-5\"><div><div><div class=\"media-block media-block__image\"><div class=\"media-block__container\"><div class=\"media-block__inner \"><img width=\"570\" height=\"322\" src=\"https://media.example//imagevault/publishedmedia/nix558fi3g6njrxh5p6i/Elsk-p.png\" alt class b-fqin08mai5></div></div></div></div></div></div>\n                <div class=\"col-12 offset-md-1 col-md-6 column-right\"><h2>Hoppsan!</h2><div class=\"xhtml-component\"><p>Den h&auml;r sidan verkar ha f&ouml;rsvunnit. G&aring; tillbaka till startsidan.</p>\n                        <p class=\"arrow-link large\"><a href=\"/\">G&aring; till startsidan</a></p></div></div></div></div></div><div class=\"contentpagebottomarea\"></div></main>");
                return;
            }
            __builder.OpenElement(1, "main");
            __builder.AddAttribute(2, "class", "jobpage");
            // BackLink needs ViewModel.TabLink, so it is dropped when ViewModel is null while the
            // vacancy content still renders.
            if (ViewModel != null)
            {
                __builder.OpenComponent<BackLink>(3);
                __builder.AddAttribute(4, "TabLink", (object)ViewModel.TabLink);
                __builder.CloseComponent();
            }
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "container-xxl ");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "row");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "col-12");
            __builder.OpenComponent<Breadcrumbs>(11);
            __builder.AddAttribute(12, "DynamicNode", VacancyModel.Title);
            __builder.CloseComponent();
            // These close the col-12 and the first row; the container opened above stays open, so
            // the content row that follows sits inside it.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\n                ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "row jobpage__content fullwidth-box share-content");
            __builder.OpenElement(16, "div");
            __builder.AddAttribute(17, "class", "col-12 col-md-5 col-xl-4 bottommobile");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "jobpage__info ");
            // The quick-info panel lists department, duration, contact person and phone, and
            // application deadline, each as a Swedish heading over a paragraph; AddContent encodes
            // these values as text.
            __builder.AddMarkupContent(20, "<h2 class=\"col-12\">Snabbinfo</h2>\n\n                            ");
            __builder.OpenElement(21, "div");
            __builder.AddAttribute(22, "class", "col-12 info");
            __builder.AddMarkupContent(23, "<h4>Bolag</h4>\n                                ");
            __builder.OpenElement(24, "p");
            __builder.AddContent(25, VacancyModel.DepartmentName);
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "<br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\n                            ");
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", "col-12 info");
            __builder.AddMarkupContent(30, "<h4>Anställningsform</h4>\n                                ");
            __builder.OpenElement(31, "p");
            __builder.AddContent(32, VacancyModel.Duration);
            __builder.CloseElement();
            __builder.AddMarkupContent(33, "<br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\n                            ");
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "col-12 info");
            __builder.AddMarkupContent(37, "<h4>Kontaktperson</h4>\n                                ");
            __builder.OpenElement(38, "p");
            __builder.AddContent(39, VacancyModel.ContactPerson);
            __builder.CloseElement();
            __builder.AddMarkupContent(40, "\n                                ");
            __builder.OpenElement(41, "p");
            __builder.AddContent(42, VacancyModel.ContactPhone);
            __builder.CloseElement();
            __builder.AddMarkupContent(43, "<br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(44, "\n                            ");
            __builder.OpenElement(45, "div");
            __builder.AddAttribute(46, "class", "col-12 info");
            __builder.AddMarkupContent(47, "<h4>Sista ansökningsdag</h4>\n                                ");
            __builder.OpenElement(48, "p");
            __builder.AddContent(49, VacancyModel.ApplicationDeadline);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(50, "\n\n                            ");
            __builder.OpenElement(51, "div");
            __builder.AddAttribute(52, "class", "col-12 button-div");
            // The apply button is a plain link to ApplicationUrl styled as a button, with its
            // label repeated in data-text.
            __builder.OpenElement(53, "a");
            __builder.AddAttribute(54, "href", VacancyModel.ApplicationUrl);
            __builder.AddAttribute(55, "role", "button");
            __builder.AddAttribute(56, "class", "btn btn-primary");
            __builder.AddAttribute(57, "data-text", "Skicka ansökan");
            __builder.AddMarkupContent(58, "Skicka ansökan");
            __builder.CloseElement();
            __builder.CloseElement();
            // Closes the info panel and then the left column, leaving the content row open for the
            // right column.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(59, "\n\n                    ");
            __builder.OpenElement(60, "div");
            __builder.AddAttribute(61, "class", "col-12 offset-md-1 offset-xl-2 col-md-6 topmobile");
            __builder.OpenElement(62, "h1");
            __builder.AddContent(63, VacancyModel.Title);
            __builder.CloseElement();
            __builder.AddMarkupContent(64, "\n                        ");
            // Description is cast to MarkupString and emitted as raw HTML directly inside the
            // column, without a wrapping element.
            __builder.AddContent(65, (MarkupString)VacancyModel.Description);
            __builder.AddMarkupContent(66, "\n                        ");
            __builder.OpenComponent<ShareModal>(67);
            __builder.CloseComponent();
            __builder.CloseElement();
            // Closes the content row and then the container, so the bottom block area below is a
            // direct child of main.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(68, "\n            ");
            __builder.OpenComponent<LowerContentPageBottomBlockArea>(69);
            // ViewModel is passed unchecked here, so the bottom area receives null when ViewModel
            // is null.
            __builder.AddAttribute(70, "ViewModel", (object)ViewModel);
            __builder.CloseComponent();
            // Closes main; every Open in this branch is balanced by the Close calls above.
            __builder.CloseElement();
        }
    }
}
