/*
 * Renders a password login form and a form for requesting a new password by e-mail, switching
 * between them through the single-bit UiState value in CurrentUiState. When
 * InfrastructureExtensions.WasmRequest() is false, only a Loading placeholder renders. Login hands
 * the typed password to ILoginService and force-reloads the page with ?login appended.
 * OnParametersSetAsync then sees that marker and reads the Model's Expired and BadPassword flags
 * to pick a failure state. GetPassword calls api/customerlogin and maps the reply onto an
 * order-dialog state, while two link clicks move between the dialogs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Components.Blocks;
using Microsoft.JSInterop;

namespace Galtenix.Web.Client.Components.Shared;

public class CustomerLogin : ComponentBase
{
    /// <summary>
    /// Supplies the text for every dialog and the ProfileId sent with the password; Header and
    /// Content are rendered as raw markup, and Content has Replace called on it, so both must be
    /// non-null when the WebAssembly branch renders.
    /// </summary>
    [Parameter]
    public AuthModel Model { get; set; }

    /// <summary>
    /// Sent, escaped, as the page query parameter of the password request; a null value is sent as
    /// empty.
    /// </summary>
    [Parameter]
    public string Page { get; set; }

    [Inject]
    public IJSRuntime JS { get; set; }

    [Inject]
    IApiRequestService<DefaultApiType> RequestService { get; set; }

    [Inject]
    private NavigationManager NavManager { get; set; }

    [Inject]
    private ILoginService LoginService { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "main");
        builder.AddAttribute(1, "class", "articlepage");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "fullwidth-box d-flex justify-content-center maincontentarea");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "container-xxl");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row");
        // Outside this branch only the Loading block renders, so the forms and their handlers
        // exist only once WasmRequest() returns true.
        if (!InfrastructureExtensions.WasmRequest())
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-12");
            builder.OpenComponent<Loading>(10);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-12 col-lg-6");
            builder.OpenElement(13, "h1");
            builder.AddContent(14, (MarkupString)Model.Header);
            builder.CloseElement();
            builder.OpenElement(15, "p");
            // Newlines become <br> so that line breaks survive raw-markup rendering.
            builder.AddContent(16, (MarkupString)Model.Content.Replace("\n", "<br>"));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "col-12 col-lg-5 offset-lg-1 offset-md-0 bg-gray dialog-container");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class");
            // The composite masks choose the dialog. LoginFailed (2) & LoginDialog (1|2|64 = 67)
            // is 2, giving the login form. LoginPasswordExpired (4) & 67 is 0, while 4 &
            // OrderDialog (4|8|16|32 = 60) is 4, so an expired password shows the
            // request-new-password form.
            if ((CurrentUiState & UiState.LoginDialog) != 0)
            {
                RenderLoginDialog(builder);
            }
            else if ((CurrentUiState & UiState.OrderDialog) != 0)
            {
                RenderOrderDialog(builder);
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderLoginDialog(RenderTreeBuilder builder)
    {
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "action-dialog bg-gray");
        // OrderEmailSuccess belongs to LoginDialog, so after a new password is mailed the user
        // sees the login form under a success message.
        if (CurrentUiState == UiState.OrderEmailSuccess)
        {
            builder.AddMarkupContent(32, "<div class=\"result-icon\"><span class=\"result-icon success\"></span></div>\n");
            builder.OpenElement(33, "h2");
            builder.AddContent(34, SafeGetText(Model.MailSentDialogHeader, "Skickat!"));
            builder.CloseElement();
            builder.OpenElement(35, "p");
            builder.AddContent(36, SafeGetText(Model.MailSentDialogContent, "Ett nytt lösenord har skickats till den epost du angav. Fyll i lösenordet för att logga in."));
            builder.CloseElement();
        }
        else if (CurrentUiState == UiState.LoginFailed || CurrentUiState == UiState.LoginPasswordExpired)
        {
            builder.AddMarkupContent(37, "<div class=\"result-icon\"><span class=\"result-icon failure\"></span></div>\n");
            builder.OpenElement(38, "h2");
            builder.AddContent(39, SafeGetText(Model.LoginFailedDialogHeader, "Kunde inte logga in"));
            builder.CloseElement();
            builder.OpenElement(40, "p");
            builder.AddContent(41, SafeGetText(Model.LoginFailedDialogContent, "Lösenordet du uppgav var felaktigt eller har gått ut. Försök igen eller begär ett nytt lösenord."));
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(42, "h2");
            builder.AddContent(43, SafeGetText(Model.LoginDialogHeader, "Logga in"));
            builder.CloseElement();
            builder.OpenElement(44, "p");
            builder.AddContent(45, SafeGetText(Model.LoginDialogContent, "Logga in med ditt lösenord. Har du glömt lösenordet kan du begära ett nytt."));
            builder.CloseElement();
        }

        builder.OpenElement(46, "form");
        // Submitting runs Login, which always ends in a full page reload.
        builder.AddAttribute(47, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, Login));
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "form-group");
        builder.AddMarkupContent(50, "<label>Lösenord</label>\n");
        builder.OpenElement(51, "input");
        builder.AddAttribute(52, "type", "password");
        builder.AddAttribute(53, "class", "form-control formfield-text");
        builder.AddAttribute(54, "placeholder", "");
        builder.AddAttribute(55, "value", BindConverter.FormatValue(password));
        // The binder writes the typed text back into password on change. SetUpdatesAttributeName
        // tells the renderer that this event updates value, so the diff keeps the input and the
        // field in step.
        builder.AddAttribute(56, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => password = value, password));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "form-group");
        builder.AddMarkupContent(59, "<button class=\"btn btn-primary\">Logga in</button>\n\n");
        builder.OpenElement(60, "a");
        builder.AddAttribute(61, "class", "link");
        // Switches to OrderEmail, which the OrderDialog mask routes to RenderOrderDialog on the
        // next render.
        builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CurrentUiState = UiState.OrderEmail; }));
        builder.AddMarkupContent(63, "Begär nytt lösenord");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderOrderDialog(RenderTreeBuilder builder)
    {
        builder.OpenElement(70, "div");
        builder.AddAttribute(71, "class", "action-dialog bg-gray");
        // Both failure states share one message; the other order states, LoginPasswordExpired
        // included, get the forgot-password text.
        if (CurrentUiState == UiState.OrderEmailFailed || CurrentUiState == UiState.OrderEmailInvalid)
        {
            builder.AddMarkupContent(72, "<div class=\"result-icon\"><span class=\"result-icon failure\"></span></div>\n");
            builder.OpenElement(73, "h2");
            builder.AddContent(74, SafeGetText(Model.BadEmailDialogHeader, "Kunde inte skickas"));
            builder.CloseElement();
            builder.OpenElement(75, "p");
            builder.AddContent(76, SafeGetText(Model.BadEmailDialogContent, "E-postadressen du uppgav var fel eller saknar behörighet."));
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(77, "h2");
            builder.AddContent(78, SafeGetText(Model.ForgotPasswordDialogHeader, "Saknar lösenord? Beställ här!"));
            builder.CloseElement();
            builder.OpenElement(79, "p");
            builder.AddContent(80, SafeGetText(Model.ForgotPasswordDialogContent, "Om du har behörighet att visa innehållet men glömt bort eller saknar lösenord kan du begära ett nytt här. Lösenordet skickas till din e-postadress."));
            builder.CloseElement();
        }

        builder.OpenElement(81, "form");
        // Submitting runs GetPassword, which sets the next state from the API reply.
        builder.AddAttribute(82, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, GetPassword));
        builder.OpenElement(83, "div");
        builder.AddAttribute(84, "class", "form-group");
        builder.AddMarkupContent(85, "<label>E-post</label>\n");
        builder.OpenElement(86, "input");
        builder.AddAttribute(87, "type", "email");
        builder.AddAttribute(88, "class", "form-control formfield-text");
        builder.AddAttribute(89, "value", BindConverter.FormatValue(email));
        builder.AddAttribute(90, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => email = value, email));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(91, "div");
        builder.AddAttribute(92, "class", "form-group");
        builder.AddMarkupContent(93, "<button class=\"btn btn-primary\">Skicka nytt lösenord</button>\n\n");
        builder.OpenElement(94, "a");
        builder.AddAttribute(95, "class", "link");
        // Returns to Login, which the LoginDialog mask routes back to the password form.
        builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CurrentUiState = UiState.Login; }));
        builder.AddMarkupContent(97, "Jag har redan ett lösenord");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Returns text as markup with each \n turned into &lt;br&gt;, so "Rad1\nRad2" becomes
    /// Rad1&lt;br&gt;Rad2; a null or empty text yields the fallback as given.
    /// </summary>
    protected MarkupString SafeGetText(string text, string fallback)
    {
        if (!String.IsNullOrEmpty(text))
        {
            return (MarkupString)((MarkupString)text.Replace("\n", "<br>"));
        }

        return (MarkupString)((MarkupString)fallback);
    }

    /// <summary>
    /// The Model flags are read only when the URI ends in ?login, such as after Login's reload.
    /// Expired is checked first, so it wins when both flags are set; in any other case the state
    /// keeps its current value.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        if (HasLogin())
        {
            if ((Model?.Expired ?? false))
            {
                CurrentUiState = UiState.LoginPasswordExpired;
            }
            else if((Model?.BadPassword ?? false))
            {
                CurrentUiState = UiState.LoginFailed;
            }
        }
    }

    /// <summary>
    /// Each state is one bit, so the LoginDialog and OrderDialog masks can be tested with &amp;.
    /// CurrentUiState is only ever assigned single members.
    /// </summary>
    [Flags]
    private enum UiState
    {
        Login = 1 << 0,
        LoginFailed = 1 << 1,
        LoginPasswordExpired = 1 << 2,
        OrderEmail = 1 << 3,
        OrderEmailInvalid = 1 << 4,
        OrderEmailFailed = 1 << 5,
        OrderEmailSuccess = 1 << 6,
        LoginDialog = Login | LoginFailed | OrderEmailSuccess,
        OrderDialog = LoginPasswordExpired | OrderEmail | OrderEmailInvalid | OrderEmailFailed,
    }

    /// <summary>
    /// Starting at Login makes the first render show the password form.
    /// </summary>
    private UiState CurrentUiState { get; set; } = UiState.Login;

    string password;
    string email;
    /// <summary>
    /// Stores the password against Model.ProfileId only when one was typed, clears the field, then
    /// reloads with forceLoad true. An empty submit still reloads and reaches the ?login state
    /// check without new credentials.
    /// </summary>
    public async Task Login()
    {
        if (!String.IsNullOrEmpty(password))
        {
            await LoginService.SetLogin(new KeyValuePair<Guid, string>(Model.ProfileId, password));
        }

        password = String.Empty;

        NavManager.NavigateTo(GetRedirect(), true);
    }
    /// <summary>
    /// Requires an exact suffix: a URI ending in /page?login matches, but one with further query
    /// text after login does not.
    /// </summary>
    private bool HasLogin()
    {
        return NavManager.Uri.EndsWith("?login");
    }
    /// <summary>
    /// Appends ?login unless it is already present, so /page becomes /page?login and repeated
    /// logins keep the same URI rather than stacking markers.
    /// </summary>
    private string GetRedirect()
    {
        if (HasLogin())
        {
            return NavManager.Uri;
        }
        else
        {
            return NavManager.Uri + "?login";
        }
    }

    /// <summary>
    /// Mirrors the integer codes in the response Status. NotSet, Error and any unknown code all map
    /// to OrderEmailFailed.
    /// </summary>
    private enum GetPasswordStatus
    {
        NotSet = 0,
        InvalidEmail = 1,
        Error = 2,
        EmailSent = 3,
    }
    public async Task GetPassword()
    {
        // Email and Page are escaped, with null sent as empty; for example, a space becomes %20 in
        // the query.
        var response = await RequestService.GetAsync<CustomerLoginResponse>($"api/customerlogin?email={Uri.EscapeDataString(email ?? string.Empty)}&page={Uri.EscapeDataString(Page ?? string.Empty)}", false, JsonOptionsMode.Default, false);
        // A missing response or model leaves CurrentUiState unchanged.
        if (response?.Model != null)
        {
            if (response.Model.Success == true)
            {
                CurrentUiState = UiState.OrderEmailSuccess;
            }
            else
            {
                CurrentUiState = response.Model.Status switch
                {
                    (int)GetPasswordStatus.InvalidEmail => UiState.OrderEmailInvalid,
                    (int)GetPasswordStatus.Error => UiState.OrderEmailFailed,
                    _ => UiState.OrderEmailFailed,
                };
            }
        }

        // Both fields are cleared whatever the outcome, so the next attempt starts empty.
        password = string.Empty;
        email = string.Empty;
    }
}
