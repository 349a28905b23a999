/*
 * Renders a folder filter for a document list. A row of toggle buttons comes first, one per folder
 * that has files, followed by one collapsible panel per such folder that lists its files as
 * NavLinks. FolderReferences, SelectedFolder, SetFolder and id come from DocumentListBase; this
 * class only builds markup. Buttons and panels are linked through matching element ids. The
 * selected folder's button is styled active and its panel starts expanded.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components.Blocks;

namespace Galtenix.Web.Client.Components.Widgets
{
    public class DocumentList : DocumentListBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (FolderReferences != null)
            {
                __builder.OpenElement(0, "ul");
                __builder.AddAttribute(1, "class", "list-inline filter-list");
                // Both loops apply the same filter, skipping null folders and folders without
                // files. Every button therefore has exactly one panel carrying the id that its
                // href and aria-controls point to.
                foreach (var folder in FolderReferences)
                {
                    if (folder is not null && folder.Files.Any())
                    {
                        // The second loop rebuilds the same string for the panel's id attribute.
                        var targetId = "id-" + id + "-" + folder.Id.ToString();
                        __builder.OpenElement(2, "li");
                        __builder.OpenElement(3, "button");
                        // Selection compares the folder name with SelectedFolder. A match gives
                        // "active btn-multiplechoice", and anything else gives "
                        // btn-multiplechoice" with a leading space.
                        __builder.AddAttribute(4, "class", (folder.Name == SelectedFolder ? "active" : "") + " btn-multiplechoice");
                        __builder.AddAttribute(5, "href", "#" + targetId);
                        __builder.AddAttribute(6, "data-bs-toggle", "collapse");
                        __builder.AddAttribute(7, "role", "button");
                        __builder.AddAttribute(8, "aria-expanded", "false");
                        __builder.AddAttribute(9, "aria-controls", targetId);
                        // The lambda captures the loop's folder. C# gives foreach a fresh variable
                        // on each iteration, so each button passes its own folder name to
                        // SetFolder.
                        __builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetFolder(folder.Name)));
                        __builder.AddContent(11, folder.Name);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
                __builder.CloseElement();

                foreach (var folder in FolderReferences)
                {
                    if (folder is not null && folder.Files.Any())
                    {
                        __builder.OpenElement(12, "div");
                        __builder.AddAttribute(13, "id", "id-" + id + "-" + folder.Id.ToString());
                        // The selected folder's panel omits the collapse class and is visible on
                        // first render. The other panels stay collapsed until their button toggles
                        // them.
                        __builder.AddAttribute(14, "class", (folder.Name == SelectedFolder ? "" : "collapse") + " folderdocumentlistblock__files text-sm");
                        __builder.OpenElement(15, "p");
                        // Sequence numbers 16 to 19 repeat for every file. Blazor allows this
                        // reuse inside a loop.
                        foreach (var file in folder.Files)
                        {
                            __builder.OpenComponent<NavLink>(16);
                            __builder.AddAttribute(17, "href", file.Url);
                            __builder.AddAttribute(18, "ChildContent", (RenderFragment)(content => content.AddContent(19, file.Name)));
                            __builder.CloseComponent();
                        }
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
            }
        }
    }
}
