/*
 * Renders the newspaper landing page from its view model: breadcrumbs, then a jumbotron whose
 * cover is built on the spot from the page Title and Ingress, all inside one main element. Nothing
 * is rendered while ViewModel is null.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Galtenix.Web.Client.Components.Newspaper;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.Newspaper;

namespace Galtenix.Web.Client.Pages
{
    [PageViewModelActivation(GaltenixAppPageIds.NewspaperLandingPage)]
    public class NewspaperLandingPage : NewspaperLandingPageBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ViewModel == null)
            {
                return;
            }

            builder.OpenElement(0, "main");
            builder.AddAttribute(1, "class", "newspaperlandingpage");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-xxl");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-12");
            builder.OpenComponent<Breadcrumbs>(8);
            builder.AddAttribute(9, "Class", "breadcrumb-over");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(10, "\n        ");
            builder.OpenComponent<NewspaperJumbotron>(11);
            // A new NewspaperCover is built on every render with only Header and Ingress set, so
            // the rest of its properties keep their defaults.
            builder.AddAttribute(12, "NewspaperCover", new NewspaperCover
            {
                Header = ViewModel.Title,
                Ingress = ViewModel.Ingress
            });
            builder.CloseComponent();

            // This closes main. The breadcrumb wrappers were closed above, so main is the only
            // element still open here.
            builder.CloseElement();
        }
    }
}
