namespace Galtenix.Web.Client.Services;

/// <summary>
/// Picks the "Default" HttpClient (the site's own address) for an IApiRequestService.
/// </summary>
public class DefaultApiType
{
}

/// <summary>
/// Picks the "ApiM" HttpClient (the API management address, or the site's own when it is disabled).
/// </summary>
public class ApiManagementType
{
}
