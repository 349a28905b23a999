/*
 * Describes one published object: identifiers, group and type codes, dates, addresses, cost, size,
 * rooms, floor, descriptions, build years, coordinates, flags and nested objectmeta. Members
 * marked JsonIgnore are skipped by System.Text.Json in both directions. After deserialization
 * those members keep their defaults, such as false, null, 0 or DateTime.MinValue. The imageurl
 * property is the only one with logic: an explicit value wins, otherwise the first objectmeta
 * image URL is used.
 */
using System;
using System.Linq;
using System.Text.Json.Serialization;

namespace Galtenix.Web.Shared.ViewModels.Vitec
{
    public class PublishedObjects
    {
        /// <summary>
        /// Raw value behind imageurl. When it is null or empty, the getter falls back to
        /// objectmeta.
        /// </summary>
        private string _imageurl;

        public string id { get; set; }
        public string altid { get; set; }
        public int objectgroup { get; set; }
        public int objecttype { get; set; }
        /// <summary>
        /// Publiceringsdatum för erbjudandet
        /// </summary>
        [JsonIgnore]
        public DateTime showdatestart { get; set; }
        /// <summary>
        /// Rekommenderat slutdatum då erbjudandet inte längre visas på intresseanmälningssidan
        /// </summary>
        public DateTime? showdateend { get; set; }
        /// Rekommenderat inflyttningsdatum
        public DateTime? moveindate { get; set; }
        /// <summary>
        /// Rekommenderat deadlinedatum för anmälan, då det inte längre går att göra intresseanmälan.
        /// </summary>
        [JsonIgnore]
        public DateTime? moveoutdate { get; set; }
        public DateTime? availabledate { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        /// <summary>
        /// cost is a plain int, so it reads 0 when unset; costshow is a separate flag.
        /// </summary>
        public int cost { get; set; }
        public bool costshow { get; set; }
        /// <summary>
        /// price is an untyped object excluded from JSON, so System.Text.Json never fills it.
        /// </summary>
        [JsonIgnore]
        public object price { get; set; }
        /// <summary>
        /// size, rooms and floor are nullable, so an absent value stays null rather than 0.
        /// </summary>
        public int? size { get; set; }
        public int? rooms { get; set; }
        public int? floor { get; set; }

        public string description { get; set; }
        public string planningdescription { get; set; }
        public string extradescription { get; set; }
        /// <summary>
        /// builtyear and rebuiltyear are plain ints and read 0 when unset.
        /// </summary>
        public int builtyear { get; set; }
        public int rebuiltyear { get; set; }
        public string flatno { get; set; }
        public string url { get; set; }

        /// <summary>
        /// Returns _imageurl when it is neither null nor empty. Otherwise it returns the url of the
        /// first entry in objectmeta.images, provided objectmeta and images exist and hold at least
        /// one item. In any other case it returns null. For example, with _imageurl set to "" and
        /// two images, it yields the first image's url. Serialization reads this getter, so the
        /// fallback value is written out as well.
        /// </summary>
        public string imageurl
        {
            get
            {
                if (!string.IsNullOrEmpty(_imageurl))
                {
                    return _imageurl;
                }
                if (objectmeta != null && objectmeta.images != null && objectmeta.images.Any())
                {
                    return objectmeta.images.FirstOrDefault().url;
                }
                return null;
            }
            set
            {
                _imageurl = value;
            }
        }
        public string planningimageurl { get; set; }
        [JsonIgnore]
        public string stateid { get; set; }
        [JsonIgnore]
        public string statename { get; set; }
        [JsonIgnore]
        public string areaid { get; set; }
        public string areaname { get; set; }
        /// <summary>
        /// Coordinates here are doubles that read 0 when unset, not strings.
        /// </summary>
        public double latitude { get; set; }
        public double longitude { get; set; }
        /// <summary>
        /// The street view pitch, heading and zoom values are all excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public double streetviewpitch { get; set; }
        [JsonIgnore]
        public double streetviewheading { get; set; }
        [JsonIgnore]
        public double streetviewzoom { get; set; }
        public bool showweb { get; set; }
        [JsonIgnore]
        public bool directsearch { get; set; }
        [JsonIgnore]
        public bool randomsort { get; set; }
        [JsonIgnore]
        public bool residentsonly { get; set; }
        [JsonIgnore]
        public bool focus { get; set; }
        public bool elevator { get; set; }
        public bool balcony { get; set; }
        [JsonIgnore]
        public object datecreated { get; set; }
        [JsonIgnore]
        public DateTime? datechanged { get; set; }
        [JsonIgnore]
        public DateTime? dateimported { get; set; }
        [JsonIgnore]
        public int? maxuserreg { get; set; }
        /// <summary>
        /// Nested metadata whose images list supplies the fallback for imageurl.
        /// </summary>
        public ObjectProperties objectmeta { get; set; }
    }
}
