/*
 * Holds the portal's shared client state in one record. Most members are init-only, so a changed
 * state is made with a with-expression that copies every other value. The few settable members can
 * instead be changed in place on an existing instance. The nullable flags start as null, which
 * gives them a third value besides true and false. ToString gives a short summary of link counts
 * and link names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Store;

/// <summary>
/// As a record, two states compare equal when every property value is equal. The sequence and
/// view-model members compare by reference, not by their contents.
/// </summary>
public record GlobalState
{
    public PageBaseViewModel ViewModel { get; init; }
    public bool IsInEditMode { get; init; }
    public bool IsEditable { get; init; }
    public bool IsCompanyActive { get; init; }
    /// <summary>
    /// Starts as null rather than false, so code can tell a value that was never assigned from an
    /// explicit false.
    /// </summary>
    public bool? EnableChat { get; set; } = null;
    public string ChatScript { get; set; }
    public bool? EnableKundo { get; set; } = null;
    public bool PrivateStartPagePropertiesLoaded { get; init; } = false;
    public bool CompanyStartPagePropertiesLoaded { get; init; } = false;
    public string StartPageUrl { get; init; }
    public string MenuMobileText { get; set; }
    public string SearchMobileText { get; set; }
    public string MyPagesMobileText { get; set; }
    public string MyPagesUrl { get; init; }
    public bool? CookieConsentGiven { get; init; }
    public bool? OfflineConsentGiven { get; init; }
    public bool? NecessaryConsentGiven { get; init; }
    public IEnumerable<SimpleLinkViewModel> PrivateTopLinks { get; init; } = null;
    public IEnumerable<SimpleLinkViewModel> CompanyTopLinks { get; init; } = null;
    public IEnumerable<SimpleLinkItemViewModel> Breadcrumbs { get; init; } = null;
    public IEnumerable<MenuLinkItemViewModel> PrivateMainMenuLinks { get; init; } = null;
    public IEnumerable<MenuLinkItemViewModel> CompanyMainMenuLinks { get; init; } = null;
    public IList<string> MainCompanyMenuLinks { get; set; }
    public IList<string> MainPrivateMenuLinks { get; set; }
    public SimpleLinkViewModel BecomeCustomerLink { get; init; } = null;
    public SimpleLinkViewModel CompanyBecomeCustomerLink { get; init; } = null;
    public SimpleLinkViewModel SearchResultPage { get; init; } = null;
    public SimpleLinkViewModel ComapanySearchResultPage { get; init; } = null;
    public string CompanyStartPageUrl { get; set; }
    public string CompanyButtonText { get; set; }
    public string PrivateButtonText { get; set; }
    public ImportantMessageViewModel ImportantMessage { get; init; } = null;
    public CookiesViewModel Cookies { get; init; } = null;
    public bool Initialized { get; set; }
    public bool Offline { get; init; }
    public DateTime? OfflineSynced { get; init; }
    public SimpleLinkItemViewModel OfflineInfoLink { get; init; } = null;
    
    /// <summary>
    /// Replaces the compiler-generated record ToString, which would print every property. A null
    /// sequence or link prints as empty text after its label. Each Count() walks its whole
    /// sequence.
    /// </summary>
    public override string ToString()
    {
        return $"PrivateTopLinks: {PrivateTopLinks?.Count()}," +
            $"PrivateMainMenuLinks: {PrivateMainMenuLinks?.Count()}," +
            $"Breadcrumbs: {Breadcrumbs?.Count()}," +
            $"BecomeCustomerLink: {BecomeCustomerLink?.Name}," +
            $"CompanyBecomeCustomerLink: {CompanyBecomeCustomerLink?.Name}";
    }
}
