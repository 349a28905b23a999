/*
 * Renders a wrapper div that holds one grid column per content block, taking blocks first from
 * ContentAreaModel items and then from the Model list. GetDisplayOption gives each column its
 * classes, from the block's display option or, failing that, from the block's type. Inside the
 * column it renders a Loading placeholder when WasmRequest returns false. Otherwise it renders the
 * component type resolved for the block and passes the block as ViewModel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Shared.Json.ContentArea;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components;

public class ContentArea : ComponentBase
{
    [Parameter]
    public IEnumerable<BlockBaseViewModel> Model { get; set; }

    [Parameter]
    public IEnumerable<ContentAreaItem> ContentAreaModel { get; set; }

    [Parameter]
    public string WrapperCssClass { get; set; }

    [Parameter]
    public bool Campaign { get; set; }

    [Parameter]
    public string ChildCssClass { get; set; }

    [Parameter]
    public bool MobileScrollable { get; set; }

    /// <summary>
    /// Maps display option keys to column classes. Lookups are case-sensitive, and an unknown key
    /// falls through to the type defaults in GetDisplayOption.
    /// </summary>
    private readonly Dictionary<string, string> DisplayOptions = new()
    {
        { "displaymode-full", "col-12 col-fullwidth" },
        { "displaymode-half", "col-12 col-md-6" },
        { "displaymode-one-third", "col-12 col-lg-4" },
        { "displaymode-two-thirds", "col-12 col-lg-8" },
        { "displaymode-one-quarter", "col-12 col-md-6 col-xl-3" },
        { "displaymode-three-quarters", "col-12 col-lg-9" },
        { "displaymode-half-half-mobile", "col-6" },
        { "displaymode-one-third-half-mobile", "col-6 col-lg-4" },
        { "displaymode-one-quarter-half-mobile", "col-6 col-lg-3" },
        { "displaymode-five-twelfths", "col-12 col-lg-5 col-lg-offset-right-1" }
    };

    /// <summary>
    /// Used before DisplayOptions when MobileScrollable is set. Its classes carry no breakpoint
    /// prefixes, and the half-mobile and five-twelfths keys are absent, so those keys still resolve
    /// through DisplayOptions.
    /// </summary>
    private readonly Dictionary<string, string> DisplayOptionsScrollable = new()
    {
        { "displaymode-full", "col-12 col-fullwidth" },
        { "displaymode-half", "col-6" },
        { "displaymode-one-third", "col-4" },
        { "displaymode-two-thirds", "col-8" },
        { "displaymode-one-quarter", "col-3" },
        { "displaymode-three-quarters", "col-9" },
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers mark positions in this method, not items, so each loop pass reuses the
        // same numbers. Changing them alters how Blazor diffs the tree between renders.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", WrapperCssClass);

        if (ContentAreaModel != null && ContentAreaModel.Any())
        {
            foreach (var item in ContentAreaModel)
            {
                var contentType = ContentTypeHelper.ResolveContentType(item.ContentType);
                // An item whose content type resolves to null still gets an empty column div.
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", GetDisplayOption(item));
                if (!InfrastructureExtensions.WasmRequest())
                {
                    builder.OpenComponent<Loading>(4);
                    builder.AddAttribute(5, "Item", item);
                    builder.CloseComponent();
                }
                else if (contentType != null)
                {
                    builder.OpenComponent(6, contentType);
                    builder.AddAttribute(7, "ViewModel", item.Content);
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
        }

        if (Model != null && Model.Any())
        {
            // Null blocks are skipped. A block of exactly the base type, or one with no
            // ContentType, gets only an empty column.
            foreach (var block in Model.Where(x => x != null))
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", GetDisplayOption(block));
                if (!InfrastructureExtensions.WasmRequest())
                {
                    builder.OpenComponent<Loading>(10);
                    builder.AddAttribute(11, "Block", block);
                    builder.CloseComponent();
                }
                else if (block.ContentType != null && block.GetType() != typeof(BlockBaseViewModel))
                {
                    var contentType = ContentBaseExtensions.GetContentType(block);
                    builder.OpenComponent(12, contentType);
                    // In a campaign area, UseBigImage is set on the passed model instance itself,
                    // so the flag stays on that object after rendering.
                    if (Campaign && block is ImagePuffBlockViewModel imagePuff)
                    {
                        imagePuff.UseBigImage = true;
                        builder.AddAttribute(13, "ViewModel", imagePuff);
                    }
                    else
                    {
                        builder.AddAttribute(14, "ViewModel", block);
                    }
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }

    /// <summary>
    /// A display option lookup wins over the type defaults, and the type suffix is appended to it.
    /// A LinkBlockViewModel with 'displaymode-half' gives 'col-12 col-md-6 link-block-col', or
    /// 'col-6 link-block-col' when MobileScrollable is set. Other blocks get a trailing space.
    /// Without a known option, the block's type picks a fixed class set, and any other block, null
    /// included, gets ChildCssClass.
    /// </summary>
    private string GetDisplayOption(BlockBaseViewModel block)
    {
        var blockClass = string.Empty;

        if (block is LinkBlockViewModel)
        {
            blockClass = "link-block-col";
        }
        else if (block is ImagePuffBlockViewModel)
        {
            blockClass = "image-puff-col";
        }

        if (block?.DisplayOption != null)
        {
            string optionClass;

            if (MobileScrollable && DisplayOptionsScrollable.TryGetValue(block.DisplayOption, out optionClass))
            {
                return $"{optionClass} {blockClass}";
            }

            if (DisplayOptions.TryGetValue(block.DisplayOption, out optionClass))
            {
                return $"{optionClass} {blockClass}";
            }
        }

        if (block is JobListBlockViewModel)
        {
            return "col-12 col-lg-8 col-md-offset-right-1";
        }
        else if (block is ImagePuffBlockViewModel)
        {
            return "col-12 col-md-6 col-lg-4 image-puff-col";
        }
        else if (block is LinkBlockViewModel)
        {
            return "col-6 col-lg-4 link-block-col";
        }
        else if (block is ContactBlockViewModel)
        {
            return "col-12 col-sm-6 col-xl-3 contact-block-col";
        }
        else if (block is KundoBlockViewModel || block is CustomerServiceInfoBlockViewModel)
        {
            return "u-md-sizeFull";
        }

        return this.ChildCssClass;
    }

    private string GetDisplayOption(ContentAreaItem blockItem)
    {
        // Content that is not a BlockBaseViewModel becomes null here and so receives
        // ChildCssClass.
        var block = blockItem.Content as BlockBaseViewModel;
        return GetDisplayOption(block);
    }
}
