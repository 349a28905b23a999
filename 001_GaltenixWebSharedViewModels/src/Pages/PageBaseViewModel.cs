/*
 * Base model for pages: SEO metadata, share texts, URLs and redirects, the content reference and
 * id, categories, parent and language links, breadcrumbs, feature flags and an optional AuthModel
 * with login dialog texts. Every property of PageBaseViewModel is nullable, so a page built with
 * only some fields set keeps the rest null.
 */
using System;
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class PageBaseViewModel : ContentBaseViewModel
    {
        public string? MetaDescription { get; set; }
        public ImageViewModel? MetaImage { get; set; }
        public string? MetaTitle { get; set; }
        public string? MetaKeywords { get; set; }
        public string? ShareText { get; set; }
        public string? ShareModalText { get; set; }
        public string? Url { get; set; }
        public string? SimpleAdress { get; set; }
        public string? RedirectedUrl { get; set; }
        public string? ExternalLinkUrl { get; set; }
        public string? ExternalLinkTarget { get; set; }
        public string? ContentReference { get; set; }
        /// <summary>
        /// Category holds a sequence of EpiCategory, while SearchFacetID holds a single one.
        /// </summary>
        public IEnumerable<EpiCategory>? Category { get; set; }
        public string? Id { get; set; }
        /// <summary>
        /// Can carry the expanded parent page model, only its URL, or both, as shaped by
        /// PageLinkViewModel.
        /// </summary>
        public PageLinkViewModel? ParentLink { get; set; }
        public IEnumerable<LanguageViewModel>? ExistingLanguages { get; set; }
        public LanguageViewModel? Language { get; set; }
        public IEnumerable<SimpleLinkItemViewModel>? Breadcrumbs { get; set; }
        /// <summary>
        /// These bool? flags keep null distinct from false, so readers decide how an unset flag
        /// behaves.
        /// </summary>
        public bool? EnableFacetSearch { get; set; }
        public bool? ExcludeFromRobots { get; set; }
        public EpiCategory? SearchFacetID { get; set; }
        public AuthModel? AuthModel { get; set; }
        public SimpleLinkItemViewModel? Canonical { get; set; }
        public bool? EnableKundo { get; set; }
        public bool? EnableChat { get; set; }
        public string? ChatScript { get; set; }
    }

    /// <summary>
    /// Texts for the login flow's dialogs, each given as a header and content pair, plus two status
    /// flags and a profile id.
    /// </summary>
    public class AuthModel
    {
        public string? Header {get; set; }
        public string? Content {get; set; }
        public string? LoginDialogHeader {get; set; }
        public string? LoginDialogContent {get; set; }
        public string? LoginFailedDialogHeader {get; set; }
        public string? LoginFailedDialogContent {get; set; }
        public string? ForgotPasswordDialogHeader {get; set; }
        public string? ForgotPasswordDialogContent {get; set; }
        public string? BadEmailDialogHeader {get; set; }
        public string? BadEmailDialogContent {get; set; }
        public string? MailSentDialogHeader {get; set; }
        public string? MailSentDialogContent {get; set; }
        /// <summary>
        /// Non-nullable flags that default to false.
        /// </summary>
        public bool Expired {get; set; }
        public bool BadPassword {get; set; }
        /// <summary>
        /// Holds Guid.Empty when never set.
        /// </summary>
        public Guid ProfileId {get; set; }
    }
}
