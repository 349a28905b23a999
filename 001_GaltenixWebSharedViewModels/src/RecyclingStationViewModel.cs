/*
 * Flat station record with address, coordinates and cleaning dates, holding one entry per waste
 * fraction, each with its own coordinates and collection dates.
 */
using System;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels
{
    public class RecyclingStationViewModel
    {
        public string Id { get; set; }
        public string StationNr { get; set; }
        public string Address { get; set; }
        public string RealestateName { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Coordinates are kept as strings, so any numeric use needs parsing by the consumer.
        /// </summary>
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        /// <summary>
        /// These dates are not nullable, so an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime LastCleaning { get; set; }
        public DateTime NextCleaning { get; set; }
        public string Slug { get; set; }
        public string RecyclePlaceType { get; set; }
        public IEnumerable<FractionViewModel> Fractions { get; set; }
    }

    public class FractionViewModel
    {
        public string Name { get; set; }
        public string Avftyp { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public DateTime LastCollecting { get; set; }
        public DateTime NextCollecting { get; set; }
    }
}
