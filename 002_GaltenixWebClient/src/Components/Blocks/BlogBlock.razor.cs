/*
 * Hands a blog block's posts to the BlogPosts widget, together with the page size and whether
 * dates are hidden, and renders nothing when BlogPosts is null.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class BlogBlock : ComponentBase
    {
        /// <summary>
        /// Must be set before the component renders, because BuildRenderTree reads BlogPosts from
        /// it without a null check.
        /// </summary>
        [Parameter]
        public BlogBlockViewModel ViewModel { get; set; }

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (ViewModel.BlogPosts != null)
            {
                __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.BlogPosts.BlogPosts>(0);
                __builder.AddAttribute(1, "Take", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(ViewModel.PostsPerPage));
                __builder.AddAttribute(2, "HideDate", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ViewModel._hideDate));
                // ToList builds a List<BlogPostItem> from the posts to match the type of the
                // widget's Posts parameter.
                __builder.AddAttribute(3, "Posts", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<Galtenix.Web.Shared.ViewModels.Widgets.BlogPostItem>>(ViewModel.BlogPosts?.ToList()));
                __builder.CloseComponent();
            }
        }
    }
}
