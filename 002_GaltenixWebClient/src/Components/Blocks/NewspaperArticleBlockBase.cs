/*
 * Gives an article teaser block its column flags and builds a CSS class from them; init only calls
 * the base.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class NewspaperArticleBlockBase : ComponentBase
{
    [Parameter]
    public NewspaperArticleBlockViewModel? ViewModel { get; set; }
    [Parameter]
    public bool LeftColumn { get; set; }
    [Parameter]
    public bool RightColumn { get; set; }
    [Parameter]
    public bool RightColumn2 { get; set; }
    /// <summary>
    /// RightColumn wins over LeftColumn: both true gives "articlepuff bigimage", and neither gives
    /// "articlepuff noimage".
    /// </summary>
    protected string GetPuffClass()
    {
        string puffClasses = "articlepuff";
        if (RightColumn)
        {
            puffClasses += " bigimage";
        }
        else if (LeftColumn)
        {
            puffClasses += " smallimage";
        }
        else
        {
            puffClasses += " noimage";
        }
        return puffClasses;
    }
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}
