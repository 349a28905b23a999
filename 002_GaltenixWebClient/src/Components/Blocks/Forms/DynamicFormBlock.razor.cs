/*
 * Draws the whole block by hand through the render tree builder: an outer wrapper with the
 * heading, then parts chosen by postStatus. It shows either the thank-you text or the preamble, a
 * spinner visible only while Posting, a retry panel after a failed post, the EditForm while
 * NotPosted, and the BankID panel while Verifying. The EditForm takes the EditContext built in
 * OnInitialized and the fields from CreateComponent; its submit goes to ValidSubmitAsync, whose
 * work then moves postStatus through the states that decide what is drawn here.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Json.ContentArea;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Client.Components.Blocks.Forms;

namespace Galtenix.Web.Client.Components.Blocks.Forms
{
    public partial class DynamicFormBlock : ComponentBase
    {
        /// <summary>
        /// Built once over FormModel in OnInitialized and handed to the EditForm on every render.
        /// </summary>
        private EditContext formEditContext;

        /// <summary>
        /// Starts at NotPosted, the enum's first value, so the form shows on first render.
        /// </summary>
        private PostStatus postStatus;

        private const bool IsDebug = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "formblock");
            // This id is the scroll target used by ValidSubmitAsync and SendForm.
            builder.AddAttribute(2, "id", $"form__{ViewModel.BlockId}");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-12");

            builder.OpenElement(7, "h2");
            builder.AddContent(8, ViewModel.Heading);
            builder.CloseElement();

            // The thank-you view needs both a valid post and a non-empty message; after a valid
            // post without one, the preamble shows again and no form follows, since the form needs
            // NotPosted.
            if (postStatus == PostStatus.PostedAndValid && !string.IsNullOrEmpty(ViewModel.ThankYouMessage.Value))
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "formblock__thanks");
                builder.AddMarkupContent(11, "<div class=\"result-icon\"><span class=\"result-icon success\"></span></div>\n");
                builder.AddContent(12, ViewModel.ThankYouMessage);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "formblock__preamble");
                builder.AddContent(15, ViewModel.MainBody);
                builder.CloseElement();
            }

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "spinner");
            // hidden is true in every state except Posting; Blazor omits a boolean attribute whose
            // value is false, which is what shows the spinner.
            builder.AddAttribute(18, "hidden", postStatus != PostStatus.Posting);
            builder.CloseElement();

            if (postStatus == PostStatus.PostedAndInvalid)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "formblock__thanks");
                builder.AddMarkupContent(21, "<div class=\"result-icon\"><span class=\"result-icon failure\"></span></div>\n");
                builder.AddMarkupContent(22, "<h3>Något gick fel!</h3>\n");
                builder.AddMarkupContent(23, "<p>Tyvärr kunde meddelandet inte skickas just nu.</p>\n");
                builder.OpenElement(24, "button");
                builder.AddAttribute(25, "class", "btn btn--outline");
                // Retry only returns to NotPosted; FormModel is untouched and CreateComponent
                // skips existing keys, so the fields come back with the earlier values.
                builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { postStatus = PostStatus.NotPosted; }));
                builder.AddContent(27, "Prova igen");
                builder.CloseElement();
                builder.CloseElement();
            }

            if (postStatus == PostStatus.NotPosted)
            {
                builder.OpenComponent<EditForm>(28);
                builder.AddAttribute(29, "class", "formblock__group dynamic-form");
                builder.AddAttribute(30, "EditContext", formEditContext);
                // Wired to OnSubmit rather than OnValidSubmit, so ValidSubmitAsync gets every
                // submit and validates itself.
                builder.AddAttribute(31, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, ValidSubmitAsync));
                builder.AddAttribute(32, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                {
                    // Field components come first, then the data-annotations validator and the
                    // summary of its messages.
                    formBuilder.AddContent(33, CreateComponent());
                    formBuilder.AddMarkupContent(34, "\n");
                    formBuilder.OpenComponent<DataAnnotationsValidator>(35);
                    formBuilder.CloseComponent();
                    formBuilder.AddMarkupContent(36, "\n");
                    formBuilder.OpenComponent<ValidationSummary>(37);
                    formBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Three views: QR when an image is set, same-device when AutoStart is on, otherwise
            // the choice of method.
            if (postStatus == PostStatus.Verifying && BankIDStatus != null)
            {
                if (!string.IsNullOrEmpty(BankIDStatus.QrImage))
                {
                    builder.AddMarkupContent(38, "<h3>BankID med QR-kod</h3>\n");
                    builder.AddMarkupContent(39, "<p>Öppna BankID-appen på en annan enhet och välj QR-kod. Scanna genom att rikta kameran mot QR-koden nedan.</p>");

                    // A failed QR order swaps the code for a failure icon but keeps the message
                    // and the cancel button.
                    if (BankIDStatus.Failed)
                    {
                        builder.AddMarkupContent(40, "<div class=\"result-icon\"><span class=\"result-icon failure\"></span></div>");
                    }
                    else
                    {
                        builder.OpenElement(41, "div");
                        builder.AddAttribute(42, "class", "img-wrap");
                        builder.OpenElement(43, "img");
                        builder.AddAttribute(44, "src", BankIDStatus.QrImage);
                        builder.AddAttribute(45, "class", "qr-image");
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.OpenElement(46, "p");
                    builder.AddContent(47, BankIDStatus.Message);
                    builder.CloseElement();

                    builder.OpenElement(48, "button");
                    builder.AddAttribute(49, "class", "btn btn--outline btn--cancel");
                    builder.AddAttribute(50, "type", "button");
                    builder.AddAttribute(51, "onclick", (Func<Task>)CancelVerification);
                    builder.AddContent(52, "Avbryt");
                    builder.CloseElement();
                }
                else if (BankIDStatus.AutoStart)
                {
                    // A failed same-device order shows only the icon and message; an active one
                    // shows the prompt and a link that repeats the app start call Poll makes on
                    // its first pass.
                    if (BankIDStatus.Failed)
                    {
                        builder.AddMarkupContent(53, "<div class=\"result-icon\"><span class=\"result-icon failure\"></span></div>\n");
                        builder.OpenElement(54, "p");
                        builder.AddContent(55, BankIDStatus.Message);
                        builder.CloseElement();
                    }
                    else if (BankIDStatus.Polling)
                    {
                        builder.AddMarkupContent(56, "<h3>Verifiera i BankID-appen</h3>\n<span class=\"bankid-logo\"></span>");
                        builder.OpenElement(57, "p");
                        builder.AddContent(58, BankIDStatus.Message);
                        builder.CloseElement();
                        builder.AddMarkupContent(59, "\n");
                        builder.OpenElement(60, "p");
                        builder.AddMarkupContent(61, "\nOm BankID-appen inte startar automatiskt, säkerställ att BankID finns installerad och\n");
                        builder.OpenElement(62, "a");
                        builder.AddAttribute(63, "class", "link");
                        // Inline script call built from the token stored by StartAutoAuth.
                        builder.AddAttribute(64, "onclick", "formValidation.startBankIDApp('" + BankIDStatus.AutoStartToken + "')");
                        builder.AddMarkupContent(65, "\nklicka här.\n");
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.OpenElement(66, "button");
                    builder.AddAttribute(67, "class", "btn btn--outline");
                    builder.AddAttribute(68, "type", "button");
                    builder.AddAttribute(69, "onclick", (Func<Task>)CancelVerification);
                    builder.AddContent(70, "Avbryt");
                    builder.CloseElement();
                }
                else
                {
                    // Choice view, shown before any order and again after a cancel or reset, since
                    // both leave a blank model.
                    builder.AddMarkupContent(71, "<span class=\"bankid-logo\"></span>\n");
                    builder.OpenElement(72, "div");

                    builder.OpenElement(73, "button");
                    builder.AddAttribute(74, "type", "button");
                    builder.AddAttribute(75, "class", "btn--action");
                    builder.AddAttribute(76, "onclick", (Func<Task>)StartAutoAuth);
                    builder.AddMarkupContent(77, "BankID på samma enhet");
                    builder.CloseElement();

                    builder.AddMarkupContent(78, "\n");

                    builder.OpenElement(79, "button");
                    builder.AddAttribute(80, "type", "button");
                    builder.AddAttribute(81, "class", "btn--action");
                    builder.AddAttribute(82, "onclick", (Func<Task>)StartQrAuth);
                    builder.AddMarkupContent(83, "BankID på annan enhet");
                    builder.CloseElement();

                    builder.CloseElement();
                    builder.AddMarkupContent(84, "\n");

                    builder.OpenElement(85, "button");
                    builder.AddAttribute(86, "class", "btn btn--outline btn--cancel");
                    // No order exists yet, so this cancel makes no server call and just returns to
                    // the form with its values.
                    builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { postStatus = PostStatus.NotPosted; }));
                    builder.AddContent(88, "Avbryt");
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Selects what BuildRenderTree shows: NotPosted the form, Verifying the BankID panel,
        /// Posting the spinner, and the two posted states the thank-you or retry views. SendForm
        /// moves from Posting to PostedAndValid or PostedAndInvalid.
        /// </summary>
        private enum PostStatus
        {
            NotPosted,
            Posting,
            Invalid,
            PostedAndValid,
            PostedAndInvalid,
            Verifying
        }
    }
}
