using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Pages;
public partial class NewsPage : NewsPageBase
{

}
