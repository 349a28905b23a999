/*
 * Turns content items into input components bound to one dynamic dictionary, then posts that
 * dictionary and any uploaded files as multipart form data, optionally after a BankID check. A
 * submit validates through the EditContext; without BankID it posts at once, with BankID it only
 * enters the verifying state, where the visitor starts a same-device or QR order. Both starts run
 * InitPolling and Poll, which repeats after a one-second pause until the order succeeds, fails or
 * times out, and only a successful poll calls SendForm with the verified user key. BankIDStatus,
 * IsScanned and orderRef hold the shared polling state, and ResetVerification clears all three.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Json.ContentArea;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Forms;

namespace Galtenix.Web.Client.Components.Blocks.Forms
{
    public partial class DynamicFormBlock : ComponentBase
    {
        [Inject] 
        
        private IHttpClientFactory HttpClientFactory { get; set; }
        
        /// <summary>
        /// Replaced with a fresh client from the factory on every SendForm call.
        /// </summary>
        private HttpClient _client { get; set; }
        
        /// <summary>
        /// Shared holder of the files picked in the upload field; SendForm attaches every file in
        /// it to the post and then clears it.
        /// </summary>
        [Inject]
        private UploadedFilesService uploadedFiles { get; set; }
        
        /// <summary>
        /// Carries every identity call (auth start, QR, poll, cancel); each call reads the Model of
        /// the typed response and treats a null response as no data.
        /// </summary>
        [Inject]
        private IApiRequestService<DefaultApiType> RequestService { get; set; }

        [Inject]
        private IJSRuntime jsRuntime { get; set; }
        
        [Parameter]
        public DynamicFormBlockViewModel ViewModel { get; set; }

        [Parameter]
        public EventCallback OnValidSubmit { get; set; }

        /// <summary>
        /// Dictionary-backed model keyed by field name: it starts with FormId, CreateComponent adds
        /// one entry per field the first time that field renders, and the field components write
        /// back through ValueChanged. SendForm posts every entry whose text is non-empty, so FormId
        /// and button label entries are sent too.
        /// </summary>
        public dynamic FormModel { get; set; } = new ExpandoObject();
        
        private bool IsMobile { get; set; }
        
        /// <summary>
        /// Set by GetPollResponseModel as soon as any poll reports UserSign; in QR mode it stops
        /// Poll from swapping in a new QR order once a code has been scanned.
        /// </summary>
        private bool IsScanned { get; set; }
        
        /// <summary>
        /// Previous QR order reference, kept while Poll fetches a fresh one so that a scan of the
        /// older code can still be detected and restored; empty after ResetVerification.
        /// </summary>
        private string orderRef { get; set; }
    
        /// <summary>
        /// True only when BankIDVerify is set to something other than None; it decides whether a
        /// submit waits for BankID and whether OnInitialized prepares the polling state.
        /// </summary>
        private bool HasBankIDVerification => ViewModel.BankIDVerify.HasValue && ViewModel.BankIDVerify.Value != CompanyCode.None;
        
        private VerificationModel BankIDStatus { get; set; }

        /// <summary>
        /// Lower-cased name of the BankIDVerify value, sent as the prefix on every identity call;
        /// with no value or None it falls back to TwinStaden, giving "twinstaden".
        /// </summary>
        private string ApiPrefix => ViewModel.BankIDVerify.HasValue && ViewModel.BankIDVerify.Value != CompanyCode.None ? 
            ViewModel.BankIDVerify.Value.ToString().ToLowerInvariant() : 
            CompanyCode.TwinStaden.ToString().ToLowerInvariant();

        /// <summary>
        /// Runs once before the first render, so the EditContext exists before BuildRenderTree
        /// hands it to the EditForm.
        /// </summary>
        protected override void OnInitialized()
        {
            // Stored as an ordinary entry, so the block id travels with the posted fields.
            FormModel.FormId = ViewModel.BlockId;

            if (HasBankIDVerification)
            {
                // Gives BankIDStatus a blank model so the verifying view can read it before any
                // order has started.
                ResetVerification();
            }

            formEditContext = new EditContext(FormModel);
        }

        /// <summary>
        /// Runs after every render, not only the first, so both script calls repeat each time the
        /// component redraws.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            IsMobile = await jsRuntime.InvokeAsync<bool>("formValidation.isDevice");

            await jsRuntime.InvokeVoidAsync("formValidation.initValidForm");
        }

        private static void HandlePropertyChanges(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handler for the form's OnSubmit, so it runs validation itself; when validation fails
        /// nothing changes and the form stays on screen with its messages.
        /// </summary>
        private async Task ValidSubmitAsync(EditContext editContext)
        {
            if (editContext.Validate())
            {
                if (HasBankIDVerification)
                {
                    // With BankID the post is deferred: Verifying hides the form and shows the
                    // method choice, and SendForm runs later from Poll once the order succeeds.
                    postStatus = PostStatus.Verifying;
                    await jsRuntime.InvokeVoidAsync("elementscroll.windowScroll", $"form__{ViewModel.BlockId}");
                }
                else 
                {
                    await SendForm();
                }
            }
        }

        /// <summary>
        /// Sends the whole FormModel plus uploaded files as multipart form data and maps the
        /// outcome to postStatus. verifiedUserKey is passed only by Poll after a successful BankID
        /// order. Any exception, including one while building the content, ends in
        /// PostedAndInvalid, which shows the retry panel.
        /// </summary>
        private async Task SendForm(string verifiedUserKey = null)
        {
            try
            {
                postStatus = PostStatus.Posting;

                await jsRuntime.InvokeVoidAsync("elementscroll.windowScroll", $"form__{ViewModel.BlockId}");

                var modelToPost = new Dictionary<string, string>();
                
                // Flattens the model into strings: a choice list is joined with commas, so
                // ["a","b"] becomes "a,b"; anything else uses ToString, so an unchecked checkbox
                // sends "False".
                foreach (var item in FormModel as IDictionary<string, object>)
                {
                    var val = item.Value is List<string> vals ? string.Join(",", vals) : item.Value.ToString();
                    
                    // Empty strings, including an empty choice list, are left out of the post
                    // entirely.
                    if (!string.IsNullOrEmpty(val))
                    {
                        modelToPost.Add(item.Key, val);
                    }
                }

                var content = new MultipartFormDataContent();

                // Only a BankID-verified send carries the user key, as its own part ahead of the
                // fields.
                if (!string.IsNullOrEmpty(verifiedUserKey))
                {
                    content.Add(new StringContent(verifiedUserKey), "ckformsvu");
                }

                foreach (var kvp in modelToPost)
                {
                    content.Add(new StringContent(kvp.Value), kvp.Key);
                }
                
                if(uploadedFiles.Files != null)
                {
                    foreach (var file in uploadedFiles.Files)
                    {
                        // Each file is added on its own, so one file that fails to attach is
                        // skipped and the rest still go out; all share the part name "file" with
                        // their own file name.
                        try 
                        {
                            content.Add(file.Stream, "file", file.Name);
                        }
                        catch (Exception)
                        {                        
                        }
                    }
                }
                
                _client = HttpClientFactory.CreateClient("Default");

                var response = await _client.PostAsync("/api/form/sendform", content);

                // Files are dropped once the server has answered, whatever the status code; if the
                // post throws, control reaches the catch before this line and the files are kept.
                uploadedFiles.ClearFiles();
                
                // Any success status shows the thank-you view; anything else shows the retry
                // panel.
                postStatus = response.IsSuccessStatusCode ? PostStatus.PostedAndValid : PostStatus.PostedAndInvalid;
            }
            catch (Exception)
            {
                postStatus = PostStatus.PostedAndInvalid;
            }

        }
        
        /// <summary>
        /// Drives one BankID order: each pass polls the server, updates BankIDStatus and, unless
        /// the order succeeded or failed, waits a second and calls itself again. A pass returns
        /// without polling when BankIDStatus has no InitTime, which is how ResetVerification, and
        /// so CancelVerification, ends the loop between passes.
        /// </summary>
        private async Task Poll()
        {
            if (BankIDStatus == null || BankIDStatus.InitTime == null)
            {
                return;
            }

            // Gives up 30 seconds after InitPolling or past 50 attempts; since each pass takes at
            // least a second, the time limit is normally reached first, around attempt 30.
            if ((DateTime.UtcNow - BankIDStatus.InitTime.Value).TotalSeconds > 30 || BankIDStatus.Attempts > 50)
            {
                BankIDStatus.Message = "Det tog för lång tid. Avbryt och försök igen.";
                BankIDStatus.Polling = false;
                BankIDStatus.Failed = true;
                BankIDStatus.Attempts = 0;
                
                return;
            }

            if (BankIDStatus.Polling)
            {
                // Polls the reference held in BankIDStatus, which in QR mode may have been swapped
                // for a fresh QR order on the previous pass.
                var model = await GetPollResponseModel(BankIDStatus.OrderRef);
                    
                // A missing reference or response resets everything, leaving a blank model that
                // sends the view back to the method choice.
                if(model == null)
                {
                    ResetVerification();
                    return;
                }

                if (model.Failed)
                {
                    BankIDStatus.Failed = true;
                }
                    
                // On success the state is reset before posting, so the waiting view clears; the
                // message and attempt below then land on the fresh model, and the loop ends
                // because model.Success is true.
                if (model.Success)
                {
                    ResetVerification();
                    await SendForm(model.VerifiedUserKey);
                }
                
                BankIDStatus.Attempts++;
                BankIDStatus.Message = model.Message;

                // Redraws on every pass so the message updates while the loop keeps running inside
                // the handler that started it.
                StateHasChanged();

                if (!model.Success && !model.Failed)
                {
                    // QR refresh: from the second pass on, while this poll reports no signing, the
                    // QR order is replaced each pass. Trace: with orderRef still empty, the first
                    // check polls nothing, IsScanned stays false, the current reference moves to
                    // orderRef and a new QR order and image replace it; the second check then
                    // polls that older reference, and if it reports UserSign, the older reference
                    // and its image are put back so polling follows the order being signed.
                    if (BankIDStatus.AutoStart == false && BankIDStatus.Attempts > 1 && !model.UserSign)
                    {
                        var oldQr = BankIDStatus.QrImage;
                        // Called for its side effect: GetPollResponseModel sets IsScanned when the
                        // older order reports UserSign.
                        await CheckUserSignStatusWithCurrentOrderRef(orderRef);
                        
                        // Once a scan is seen the QR stops refreshing, so the code being signed
                        // stays on screen.
                        if (!IsScanned)
                        {
                            orderRef = BankIDStatus.OrderRef;
                            // Fetching a new order also overwrites QrImage, which is why oldQr was
                            // read first.
                            BankIDStatus.OrderRef = await GetQrOrderRefAsync(ApiPrefix);
                        }
                        
                        if (await CheckUserSignStatusWithCurrentOrderRef(orderRef) && BankIDStatus.OrderRef != orderRef)
                        {
                            BankIDStatus.OrderRef = orderRef;
                            BankIDStatus.QrImage = oldQr ?? "";
                        }
                        
                        StateHasChanged();
                    }
                    
                    // Same-device mode opens the app once, at the end of the first pass, using the
                    // token from StartAutoAuth.
                    if (BankIDStatus.AutoStart && BankIDStatus.Attempts == 1)
                    {
                        await jsRuntime.InvokeVoidAsync("formValidation.startBankIDApp", BankIDStatus.AutoStartToken);
                    }
                    
                    var passStatus = BankIDStatus;

                    await Task.Delay(1000);

                    // A reset or a new order during the pause replaces BankIDStatus; this loop
                    // then stops and leaves the new state to its own loop.
                    if (!ReferenceEquals(passStatus, BankIDStatus))
                    {
                        return;
                    }

                    // Each pass awaits the next, so the handler that started the order stays
                    // pending until the loop ends.
                    await Poll();
                }
            }
        }

        /// <summary>
        /// Polls the given reference only to read UserSign; an empty reference or a missing
        /// response counts as not signed.
        /// </summary>
        private async Task<bool> CheckUserSignStatusWithCurrentOrderRef(string orderRef)
        {
            var model = await GetPollResponseModel(orderRef);

            return model?.UserSign ?? false;
        }

        /// <summary>
        /// Shared poll call for Poll and the QR scan checks; an empty reference returns null
        /// without a request, which Poll treats as a reason to reset. usingAutostart comes from
        /// BankIDStatus, so it matches the mode set in InitPolling.
        /// </summary>
        private async Task<PollResponse> GetPollResponseModel(string orderRef)
        {
            if (string.IsNullOrEmpty(orderRef))
            {
                return null;
            }
            
            var response = await RequestService.GetAsync<PollResponse>($@"/api/identity/poll?prefix={ApiPrefix}&orderRef={orderRef}&usingAutostart={BankIDStatus.AutoStart}", false, JsonOptionsMode.Default, false);
            if (response?.Model?.UserSign == true)
            {
                IsScanned = true;
            }

            return response?.Model;
        }
        
        /// <summary>
        /// Tells the server to cancel when an order reference exists, then resets locally; the
        /// cleared model has no InitTime, so a waiting Poll pass stops at its next check, and the
        /// view falls back to the method choice while postStatus stays Verifying.
        /// </summary>
        private async Task CancelVerification()
        {
            if(!string.IsNullOrEmpty(BankIDStatus?.OrderRef))
            {
                await RequestService.GetAsync<AuthResponse>($@"/api/identity/cancel?prefix={ApiPrefix}&orderRef={BankIDStatus.OrderRef}", false, JsonOptionsMode.Default, false);
            }

            ResetVerification();
        }
        
        /// <summary>
        /// Replaces rather than edits the model, so every flag, the QR image and the attempt count
        /// return to defaults at once.
        /// </summary>
        private void ResetVerification()
        {
            BankIDStatus = new VerificationModel();
            IsScanned = false;
            orderRef = string.Empty;
        }

        /// <summary>
        /// Same-device start: asks for an order with an auto-start token and polls it; a failed
        /// request passes a null reference, which makes the first poll reset the verification.
        /// </summary>
        private async Task StartAutoAuth()
        {
            var response = await RequestService.GetAsync<AuthResponse>($@"/api/identity/authautostart?prefix={ApiPrefix}", false, JsonOptionsMode.Default, false);
            await InitPolling(response?.Model?.OrderRef, true, response?.Model?.AutoStartToken);

            // Redraws after the whole loop, since InitPolling returns only once Poll stops.
            StateHasChanged();
        }

        /// <summary>
        /// QR start: clears old state first, because GetQrOrderRefAsync writes its image into the
        /// current BankIDStatus.
        /// </summary>
        private async Task StartQrAuth()
        {
            ResetVerification();

            var orderRef = await GetQrOrderRefAsync(ApiPrefix);

            await InitPolling(orderRef, false);
        }

        /// <summary>
        /// Requests a new QR order, stores its image as a PNG data URI on BankIDStatus and returns
        /// its reference. With no response the image string is still the bare data URI prefix,
        /// which is non-empty, so the render still picks the QR view.
        /// </summary>
        private async Task<string> GetQrOrderRefAsync(string apiPrefix)
        {
            var response = await RequestService.GetAsync<QrResponse>($@"/api/identity/qr?prefix={apiPrefix}", false, JsonOptionsMode.Default, false);
            
            BankIDStatus.QrImage = $@"data:image/png;base64,{response?.Model?.Image}";

            return response?.Model?.OrderRef;
        }

        /// <summary>
        /// Starts the clock and counters for a new order and runs the loop; InitTime must be set
        /// here because Poll returns at once without it, and Attempts restarts at zero for the
        /// attempt limit.
        /// </summary>
        private async Task InitPolling(string startOrderRef, bool autoStart, string autoStartToken = null)
        {
            BankIDStatus.InitTime = DateTime.UtcNow;
            BankIDStatus.Attempts = 0;
            BankIDStatus.Polling = true;
            BankIDStatus.AutoStart = autoStart;
            BankIDStatus.OrderRef = startOrderRef;
            BankIDStatus.AutoStartToken = autoStartToken;

            await Poll();
        }

        /// <summary>
        /// Mutable state of one BankID order, read by BuildRenderTree to choose and fill the
        /// verifying view; ResetVerification swaps in a new instance instead of clearing fields.
        /// </summary>
        protected class VerificationModel
        {
            public bool Failed { get; set; } = false;
            public string Message { get; set; }
            public string QrImage { get; set; }
            public bool AutoStart { get; set; }
            public string AutoStartToken { get; set; }
            private bool IsMobile { get; set; }
            public bool Polling { get; set; }
            public int Attempts { get; set; }
            public DateTime? InitTime { get; set; }
            public string OrderRef { get; set; }

            public override string ToString()
            {
                return $"{nameof(Message)}: {Message}," + 
                    $"{nameof(AutoStart)}: {AutoStart}," + 
                    $"{nameof(Polling)}: {Polling}," + 
                    $"{nameof(Attempts)}: {Attempts}," +
                    $"{nameof(InitTime)}: {InitTime}," + 
                    $"{nameof(OrderRef)}: {OrderRef}," ;
            }
        }

        /// <summary>
        /// Builds the field components in content order. Each field case seeds its FormModel entry
        /// only when the key is missing, so rerenders keep what the visitor typed, and attaches any
        /// RequiredAttribute only at that first seed. Every field component gets the current value,
        /// its view model, a ValueChanged callback that writes back into FormModel under the field
        /// name, and the whole model. Null items and unmatched content types render nothing.
        /// </summary>
        public RenderFragment CreateComponent() => builder =>
        {
            if (ViewModel?.FormItemsContentArea != null)
            {
                foreach (var item in ViewModel.FormItemsContentArea)
                {
                    if (item != null)
                    {
                        var blockType = ContentTypeHelper.ResolveContentType(item.ContentType);

                        switch (item.ContentType)
                        {
                            case "DynamicFormCheckboxBlock":
                                var checkboxvm = item.Content as DynamicFormCheckboxBlockViewModel;
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(checkboxvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[checkboxvm.FieldName] = false;

                                    // Registers the required rule with the block's error message
                                    // on the seeded value through TypeDescriptor, once per field.
                                    if (checkboxvm.Required)
                                    {
                                        TypeDescriptor.AddAttributes(((IDictionary<string, object>)FormModel)[checkboxvm.FieldName],
                                            new RequiredAttribute() { ErrorMessage = checkboxvm.ErrorMessage });
                                    }
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value",((IDictionary<string, object>)FormModel)[checkboxvm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", checkboxvm);
                                // The callback stores the new bool under the field name; the third
                                // argument is the current value, used for type inference.
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, EventCallback.Factory.CreateInferred<bool>(this, __value => ((IDictionary<string, object>)FormModel)[checkboxvm.FieldName] = __value, (bool)((IDictionary<string, object>)FormModel)[checkboxvm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormChoiceListBlock":
                                var choicelistvm = item.Content as DynamicFormChoiceListBlockViewModel;
                                // A choice list starts as an empty list, which SendForm joins to
                                // an empty string and leaves out.
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(choicelistvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[choicelistvm.FieldName] = new List<string>();
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value",((IDictionary<string, object>)FormModel)[choicelistvm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", choicelistvm);
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<List<string>>(this, EventCallback.Factory.CreateInferred<List<string>>(this, __value => ((IDictionary<string, object>)FormModel)[choicelistvm.FieldName] = __value, (List<string>)((IDictionary<string, object>)FormModel)[choicelistvm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormFileUploadBlock":
                                var fileuploadvm = item.Content as DynamicFormFileUploadBlockViewModel;
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(fileuploadvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[fileuploadvm.FieldName] = string.Empty;

                                    // AllowEmptyStrings false makes the seeded empty string fail
                                    // this rule.
                                    if (fileuploadvm.Required)
                                    {
                                        TypeDescriptor.AddAttributes(((IDictionary<string, object>)FormModel)[fileuploadvm.FieldName],
                                            new RequiredAttribute()
                                            {
                                                ErrorMessage = fileuploadvm.ErrorMessage,
                                                AllowEmptyStrings = false
                                            });
                                    }
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value",((IDictionary<string, object>)FormModel)[fileuploadvm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", fileuploadvm);
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, EventCallback.Factory.CreateInferred<string>(this, __value => ((IDictionary<string, object>)FormModel)[fileuploadvm.FieldName] = __value, (string)((IDictionary<string, object>)FormModel)[fileuploadvm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormSelectBoxBlock":
                                var selectboxvm = item.Content as DynamicFormSelectBoxBlockViewModel;
                                // A required select box starts on the value of its first option,
                                // an optional one on an empty string that SendForm skips.
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(selectboxvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[selectboxvm.FieldName] =
                                        selectboxvm.Required ? selectboxvm.OptionCollection.FirstOrDefault().Value : string.Empty;
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value",((IDictionary<string, object>)FormModel)[selectboxvm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", selectboxvm);
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, EventCallback.Factory.CreateInferred<string>(this, __value => ((IDictionary<string, object>)FormModel)[selectboxvm.FieldName] = __value, (string)((IDictionary<string, object>)FormModel)[selectboxvm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormReStationSelectBoxBlock":
                                var reStationSelectboxvm = item.Content as DynamicFormReStationSelectBoxBlockViewModel;
                                // Station select boxes start empty and get no required rule here.
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(reStationSelectboxvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[reStationSelectboxvm.FieldName] = string.Empty;
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value",((IDictionary<string, object>)FormModel)[reStationSelectboxvm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", reStationSelectboxvm);
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, EventCallback.Factory.CreateInferred<string>(this, __value => ((IDictionary<string, object>)FormModel)[reStationSelectboxvm.FieldName] = __value, (string)((IDictionary<string, object>)FormModel)[reStationSelectboxvm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormTextAreaBlock":
                                var textareavm = item.Content as DynamicFormTextAreaBlockViewModel;
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(textareavm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[textareavm.FieldName] = string.Empty;

                                    if (textareavm.Required)
                                    {
                                        TypeDescriptor.AddAttributes(((IDictionary<string, object>)FormModel)[textareavm.FieldName],
                                            new RequiredAttribute() { ErrorMessage = textareavm.ErrorMessage, AllowEmptyStrings = false });
                                    }
                                }
                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value", ((IDictionary<string, object>)FormModel)[textareavm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", textareavm);
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, EventCallback.Factory.CreateInferred<string>(this, __value => ((IDictionary<string, object>)FormModel)[textareavm.FieldName] = __value, (string)((IDictionary<string, object>)FormModel)[textareavm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormTextFieldBlock":
                                var textfieldvm = item.Content as Galtenix.Web.Shared.ViewModels.Forms.DynamicFormTextFieldBlockViewModel;
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(textfieldvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[textfieldvm.FieldName] = string.Empty;

                                    if (textfieldvm.Required)
                                    {
                                        TypeDescriptor.AddAttributes(((IDictionary<string, object>)FormModel)[textfieldvm.FieldName],
                                            new RequiredAttribute() { ErrorMessage = textfieldvm.ErrorMessage });
                                    }
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(1, "Value",((IDictionary<string, object>)FormModel)[textfieldvm.FieldName]);
                                builder.AddAttribute(2, "ViewModel", textfieldvm);
                                builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, EventCallback.Factory.CreateInferred<string>(this, __value => ((IDictionary<string, object>)FormModel)[textfieldvm.FieldName] = __value, (string)((IDictionary<string, object>)FormModel)[textfieldvm.FieldName])));
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormHiddenFieldBlock":
                                var hiddenfieldvm = item.Content as DynamicFormHiddenFieldBlockViewModel;
                                // A hidden field posts its predefined value.
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(hiddenfieldvm.FieldName))
                                {
                                    ((IDictionary<string, object>)FormModel)[hiddenfieldvm.FieldName] = hiddenfieldvm.PredefinedValue ?? string.Empty;
                                }

                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(2, "ViewModel", hiddenfieldvm);
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;

                            case "DynamicFormButtonBlock":
                                var buttonvm = item.Content as DynamicFormButtonBlockViewModel;
                                
                                // Buttons are keyed by their label rather than a field name and
                                // hold the label as their value, so the label is posted as a
                                // field; two buttons with the same label share one entry.
                                if (!((IDictionary<string, object>)FormModel).ContainsKey(buttonvm.Label))
                                {
                                    ((IDictionary<string, object>)FormModel)[buttonvm.Label] = buttonvm.Label;

                                    TypeDescriptor.AddAttributes(((IDictionary<string, object>)FormModel)[buttonvm.Label], new System.Text.Json.Serialization.JsonIgnoreAttribute());
                                }

                                // Buttons and headings get no Value or ValueChanged, so their
                                // sequence numbers skip 1 and 3.
                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(2, "ViewModel", buttonvm);
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();
                                
                                break;

                            // Display-only block: it adds no FormModel entry.
                            case "DynamicFormHeadingAndTextBlock":
                                var headingandtextvm = item.Content as DynamicFormHeadingAndTextBlockViewModel;
                                
                                builder.OpenComponent(0, blockType);
                                builder.AddAttribute(2, "ViewModel", headingandtextvm);
                                builder.AddAttribute(4, "FormModel", (object)((IDictionary<string, object>)FormModel));
                                builder.AddAttribute(5, "Debug", false);
                                builder.CloseComponent();

                                break;
                        }
                    }
                }
            }
        };
    }
}
