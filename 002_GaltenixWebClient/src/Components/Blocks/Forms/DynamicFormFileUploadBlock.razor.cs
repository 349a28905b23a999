/*
 * Code-behind for a dynamic-form file input that wraps picked files as stream contents, shares
 * them through UploadedFilesService and sends a display string to the parent via ValueChanged.
 * LoadFiles and RemoveFile both rebuild the name list and end in SaveFileNames, which publishes
 * the files and re-renders. JS interop empties the browser input when no file remains or picking
 * fails.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using System.IO;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Blocks.Forms;

public partial class DynamicFormFileUploadBlock : ComponentBase
{
    [Inject]
    IJSRuntime jsRuntime { get; set; } = default!;
    [Inject] private UploadedFilesService uploadedFiles { get; set; } = default!;


    [Parameter] public DynamicFormFileUploadBlockViewModel ViewModel { get; set; } = default!;
    [Parameter] public IDictionary<string, object>? FormModel { get; set; }
    protected bool Visible => ViewModel.DisplayField(FormModel);
    [Parameter] public bool Debug { get; set; }
    [Parameter] public EventCallback<string> ValueChanged { get; set; }
    [Parameter] public string? Value { get; set; }

    List<string> files = new();
    List<FileViewModel> loadedFiles = new();

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
    
    protected Dictionary<string, object>? SetAttributes()
    {
        Dictionary<string, object> dict = new();
        dict.Add("class", "formfield-fileupload");
        if (ViewModel.Required)
        {
            dict.Add("required", "required");
        }
        return dict;
    }
    
    private List<string> toBigFiles = new();
    /// <summary>
    /// Each new selection replaces, rather than extends, the earlier pick, including the files held
    /// by the shared service.
    /// </summary>
    private async Task LoadFiles(InputFileChangeEventArgs e)
    {
        int maxAllowedFiles = 7;

        toBigFiles.Clear();
        loadedFiles.Clear();
        uploadedFiles.ClearFiles();
        files.Clear();

        try
        {
            // GetMultipleFiles throws when more than ten files are picked, which lands in the
            // outer catch and empties the input; otherwise only the first seven are kept.
            foreach (var file in e.GetMultipleFiles(10).Take(maxAllowedFiles))

            {
                // MaxSize is in megabytes, so 5 gives 5 × 1024 × 1024 = 5,242,880 bytes; the long
                // cast comes before the multiplications so large values do not overflow int.
                var maxAllowedSize = (long)ViewModel.MaxSize! * 1024 * 1024;

                if (file.Size <= maxAllowedSize)
                {
                    try
                    {
                        // The stream is opened with the same byte limit as the check above and is
                        // only wrapped here, not read.
                        var stream = new StreamContent(file.OpenReadStream(maxAllowedSize));
                        loadedFiles.Add(new FileViewModel()
                        {
                            Stream = stream,
                            Name = file.Name
                        });

                        files.Add("<li>" + file.Name + "</li>");                        
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Gick ej  fil: " + file.Name + "ex  : " + ex.Message);
                    }
                }
                else
                {
                    // Oversized files are recorded by name only and never reach loadedFiles.
                    toBigFiles.Add(file.Name);
                }
            }

            await SaveFileNames();
        }
        catch (Exception)
        {
            await jsRuntime.InvokeVoidAsync("formValidation.clearInput", ViewModel.FieldName);
        }
    }

    /// <summary>
    /// Drops one file, then rebuilds the name list from the remaining files so both lists stay in
    /// step.
    /// </summary>
    private async Task RemoveFile(FileViewModel file)
    {
        loadedFiles.Remove(file);
        toBigFiles.Clear();
        files.Clear();
        if (loadedFiles.Any())
        {
            foreach (var item in loadedFiles)
            {
                try
                {
                    files.Add("<li>" + item.Name + "</li>");

                }
                catch (Exception)
                {
                }
            }
        }
        await SaveFileNames();
    }

    /// <summary>
    /// No files gives an empty string and clears the input, two or more give an HTML list of the
    /// names, and exactly one gives the bare name.
    /// </summary>
    private async Task SaveFileNames()
    {
        var filenames = "";
        if (!loadedFiles.Any())
        {
            await jsRuntime.InvokeVoidAsync("formValidation.clearInput", ViewModel.FieldName);
        }
        else if (loadedFiles.Count() > 1)
        {
            filenames = "<ul>" + string.Join("", files.ToArray()) + "</ul>";
        }
        else
        {
            filenames = loadedFiles.First().Name;
        }

        // Assigns the same list instance, so later changes to loadedFiles are seen by the service.
        uploadedFiles.Files = loadedFiles;

        await ValueChanged.InvokeAsync(filenames); //Callback to parent to set input value
        StateHasChanged();
    }

}
