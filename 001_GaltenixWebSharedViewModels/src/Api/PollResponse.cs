/*
 * Reports a poll result with success and failure flags, a message, and optional verified-user data
 * and key.
 */
namespace Galtenix.Web.Shared.ViewModels.Api;

public class PollResponse
{
    public bool Success { get; set; }
    public bool Failed { get; set; }
    public string Message { get; set; }
    public bool UserSign { get; set; }
    public VerifiedUserModel VerifiedUserModel { get; set; }
    public string VerifiedUserKey { get; set; }
}
