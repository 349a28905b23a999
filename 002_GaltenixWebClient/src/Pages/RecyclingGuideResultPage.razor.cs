/*
 * Renders the recycling guide result page. While ShowCart is set, only the sorting cart is shown.
 * Otherwise the page shows the RecyclingGuideSearch component when
 * InfrastructureExtensions.WasmRequest() returns true, and a full-page Loading placeholder when it
 * returns false.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.RecyclingGuide;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Pages
{
    public class RecyclingGuideResultPage : RecyclingGuideResultPageBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ViewModel == null)
            {
                return;
            }

            builder.OpenElement(0, "main");
            // The full-height classes are always present, and cartshowed is added only while the
            // cart is open.
            builder.AddAttribute(1, "class", "recyclingguideresultpage count-fullheight content-fullheight " + (ShowCart ? "cartshowed" : ""));

            if (ShowCart)
            {
                builder.OpenComponent<MySortingCart>(2);
                builder.AddAttribute(3, "MySortingValues", ViewModel.MySortingValues);
                builder.AddAttribute(4, "ShowCart", EventCallback.Factory.Create<bool>(this, new Action<bool>(SetShowCart)));
                builder.CloseComponent();
            }
            else if (InfrastructureExtensions.WasmRequest())
            {
                builder.OpenComponent<RecyclingGuideSearch>(5);
                builder.AddAttribute(6, "ShowCart", EventCallback.Factory.Create<bool>(this, new Action<bool>(SetShowCart)));
                builder.AddAttribute(7, "ViewModel", ViewModel);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<Loading>(8);
                builder.AddAttribute(9, "LoadingPage", true);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }
    }
}
