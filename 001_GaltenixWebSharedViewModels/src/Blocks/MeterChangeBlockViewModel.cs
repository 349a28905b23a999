/*
 * Describes a meter change block that carries only a header.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class MeterChangeBlockViewModel : BlockBaseViewModel
    {
        public string Header { get; set; }
    }
}
