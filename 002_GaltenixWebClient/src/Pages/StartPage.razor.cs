using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Pages;

public partial class StartPage : StartPageBase
{
}
