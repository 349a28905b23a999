/*
 * Unit-tests the apartment and premises filters without a browser. The apartment tests drive a
 * subclass of the filter component whose wrappers call its protected checkbox and rent handlers.
 * That component works against a state container seeded with four apartments, and the tests read
 * the filtered list back as a string of addresses. The premises test calls the filter service
 * directly on three items with different subtype lists.
 */
using Galtenix.Web.Client.Components.Widgets.Apartments;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Vitec;
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Tests;

/// <summary>
/// The filter rules of the apartment and premises lists.
/// </summary>
public class HousingRulesTests
{
    /// <summary>
    /// The apartment filter, with its choices made as the visitor makes them.
    /// </summary>
    private sealed class Filter : ApartmentFilterBase
    {
        /// <summary>
        /// Every handler call updates the container passed here, which the tests then read back
        /// through Shown.
        /// </summary>
        public Filter(ApartmentsStateContainerService state) => ApartmentsState = state;
        public void Rooms(int rooms, bool on) => RoomsCBClicked(rooms, on);
        public void Area(string area, bool on) => AreaCBClicked(area, on);
        public void Type(string type, bool on) => ApartmentTypesCBClicked(type, on);
        /// <summary>
        /// Rents go in as the raw input text, spaces included as in "12 000", just as a change
        /// event would carry them.
        /// </summary>
        public void RentMax(string rent) => UpdateFilterMax(new ChangeEventArgs { Value = rent });
        public void RentMin(string rent) => UpdateFilterMin(new ChangeEventArgs { Value = rent });
    }

    private static ApartmentViewModel Apartment(string address, int rooms, int cost, string area, params string[] tags) =>
        new() { Address = address, Rooms = rooms, Cost = cost, Area = area, Tags = tags };

    private static ApartmentsStateContainerService Apartments()
    {
        var apartments = new[]
        {
            Apartment("A", 1, 5000, "Norrby", "Studentlägenhet"),
            Apartment("B", 2, 7000, "Norrby"),
            Apartment("C", 2, 9000, "Centrum", "Balkong"),
            Apartment("D", 3, 12000, "Centrum", "Balkong", "Hiss"),
        };
        var state = new ApartmentsStateContainerService();
        // Filtered starts equal to published, and the rent bounds span the cheapest (5000) to the
        // dearest (12000), so nothing is hidden before the first choice.
        state.Set(new ApartmentsState { PublishedApartments = apartments, FilteredApartments = apartments, RentMin = 5000, RentMax = 12000 });
        return state;
    }

    /// <summary>
    /// Joins the addresses in list order, so "BC" means exactly B then C are shown.
    /// </summary>
    private static string Shown(ApartmentsStateContainerService state) => string.Concat(state.ViewModel.FilteredApartments.Select(a => a.Address));

    [Fact]
    public void ApartmentFiltersCombine()
    {
        var state = Apartments();
        var filter = new Filter(state);

        // Two rooms keeps B and C; adding three brings in D, so room choices combine as any-of.
        filter.Rooms(2, true);
        Assert.Equal("BC", Shown(state));
        filter.Rooms(3, true);
        Assert.Equal("BCD", Shown(state));
        filter.RentMax("12 000");
        Assert.Equal("BCD", Shown(state));
        // With rooms still 2 or 3, a maximum of 9000 leaves only B: the test expects C, at exactly
        // 9000, to be left out too.
        filter.RentMax("9000");
        Assert.Equal("B", Shown(state));
        // At 10000 C passes again; Balkong then keeps C, since D at 12000 is over the maximum.
        filter.RentMax("10 000");
        filter.Type("Balkong", true);
        Assert.Equal("C", Shown(state));
        // After these calls the type and rooms filters no longer hold, so Norrby within 5000 to
        // 10000 gives A and B.
        filter.Type("", true);
        filter.Rooms(2, false);
        filter.Rooms(3, false);
        filter.RentMin("5000");
        filter.Area("Norrby", true);
        Assert.Equal("AB", Shown(state));
        filter.Area("Centrum", true);
        // Both areas with 7000 to 10000 leave only C: A is under, B at exactly 7000 is dropped,
        // and D is over.
        filter.RentMin("7000");
        Assert.Equal("C", Shown(state));
    }

    [Fact]
    public void FilterThatMatchesNothingShowsNothing()
    {
        var state = Apartments();
        var filter = new Filter(state);

        filter.Rooms(3, true);
        // Three rooms matches only D, which is in Centrum, so adding Norrby leaves nothing while
        // the published list stays at four.
        filter.Area("Norrby", true);

        Assert.Empty(state.ViewModel.FilteredApartments);
        Assert.Equal(4, state.ViewModel.PublishedApartments.Count());
    }

    [Fact]
    public void PremisesFilterByAnyOfTheirTypes()
    {
        ObjektvisionItem Premises(int id, params string[] types) => new() { Id = id, SubTypes = types.ToList() };
        var state = new ObjektvisionStateContainerService();
        var items = new[] { Premises(1, "Office"), Premises(2, "Shop", "Office"), Premises(3, "Stock") };
        state.Set(new ObjektvisionState { PublishedObjektvisionItems = items, FilteredObjektvisionItems = items });
        var service = new ObjektvisionService(state, null!);

        var offices = service.FilterObjektvision(state.ViewModel, new CurrentObjektvisionFilter { ObjektvisionTypes = new List<string> { "Office" } });
        // An empty type list applies no type filter, so all three come back; Office matches items
        // 1 and 2 because any one subtype is enough, and an unknown type matches none.
        var all = service.FilterObjektvision(state.ViewModel, new CurrentObjektvisionFilter { ObjektvisionTypes = new List<string>() });
        var none = service.FilterObjektvision(state.ViewModel, new CurrentObjektvisionFilter { ObjektvisionTypes = new List<string> { "Industri" } });

        Assert.Equal(new[] { 1, 2 }, offices.FilteredObjektvisionItems.Select(i => i.Id));
        Assert.Equal(3, all.FilteredObjektvisionItems.Count());
        Assert.Empty(none.FilteredObjektvisionItems);
    }
}
