/*
 * Exposes a shared sorting state, an Initial step, and a toggle that sets the active flag for each
 * recycle item.
 */
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services;

public interface IMySortingService
{
    Task Initial();
    Task ToggleItem(Shared.RecyclingGuide.Models.RecycleItem itemId, bool isActive);
    MySortingState State { get; }
}
