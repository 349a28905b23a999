/*
 * Renders a fixed error layout with an image, a heading and a link back to the site root. When a
 * view model exists, it adds an ErrorComponent fed from ViewModel.ErrorModel, and it always
 * finishes with the SiteFooter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;

namespace Galtenix.Web.Client.Pages;

public class ErrorPage : ErrorPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<main class=\"articlepage\"><div class=\"container-xxl\"></div>\n\t<div class=\"articlepage__content top-content fullwidth-box\"><div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12 col-md-5\"><div><div><div class=\"media-block media-block__image\"><div class=\"media-block__container\"><div class=\"media-block__inner \"><img width=\"570\" height=\"322\" src=\"https://media.example/imagevault/publishedmedia/nix558fi3g6njrxh5p6i/Elsk-p.png\" alt class b-fqin08mai5></div></div></div></div></div></div>\n\t\t\t\t<div class=\"col-12 offset-md-1 col-md-6 column-right\"><h1>Hoppsan!</h1><div class=\"xhtml-component\"><p>N&aring;got gick fel h&auml;r, f&ouml;rs&ouml;k igen om en stund.</p>\n\t\t\t\t\t\t<p class=\"arrow-link large\"><a href=\"/\">G&aring; till startsidan</a></p></div></div></div></div></div><div class=\"contentpagebottomarea\"></div></main>");
        // The static markup above shows even without a view model; only the ErrorComponent depends
        // on it.
        if (ViewModel != null)
        {
            __builder.OpenComponent<ErrorComponent>(1);
            __builder.AddAttribute(2, "ViewModel", (object)ViewModel?.ErrorModel);
            __builder.CloseComponent();
        }

        // The footer sits outside the null check, so it renders in both cases.
        __builder.OpenComponent<SiteFooter>(3);
        __builder.CloseComponent();
    }
}
