/*
 * Shapes for JSON describing a property object: its properties, images, type and real estate, with
 * lower-case names that System.Text.Json matches exactly under its default case-sensitive options.
 * System.Text.Json skips members marked JsonIgnore on both read and write, so only the unmarked
 * members carry data through a round trip. A separate top-level Area type holds a selectable area
 * name with an apartment count.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Galtenix.Web.Shared.ViewModels.Vitec
{
    public class Area
    {
        public string Name { get; set; }
        public bool Selected { get; set; }
        public int Apartments { get; set; }
    }

    public class ObjectProperties
    {
        public List<Objectproperty> objectproperties { get; set; }
        public List<Image> images { get; set; }
        /// <summary>
        /// Ignored on both read and write, so areas stays null after deserialization unless code
        /// sets it.
        /// </summary>
        [JsonIgnore]
        public List<Area> areas { get; set; }
        [JsonIgnore]
        public object usersales { get; set; }
        [JsonIgnore]
        public string id { get; set; }
        public int usercount { get; set; }
        public int maxscore { get; set; }
        [JsonIgnore]
        public string factsurl { get; set; }
        [JsonIgnore]
        public string calcurl { get; set; }
        /// <summary>
        /// Of these nested objects, only name survives JSON handling for Objecttype, and only
        /// designation and the two year fields survive for Realestate.
        /// </summary>
        public Objecttype objecttype { get; set; }
        public Realestate realestate { get; set; }
        [JsonIgnore]
        public object building { get; set; }
        [JsonIgnore]
        public object stage { get; set; }
        [JsonIgnore]
        public Company company { get; set; }

        /// <summary>
        /// Inside ObjectProperties, the name Area resolves to this nested class ahead of the
        /// top-level Area, and that includes the areas list.
        /// </summary>
        public class Area
        {
            public string id { get; set; }
            public string name { get; set; }
            public int level { get; set; }
            public string parent { get; set; }
            public string parentname { get; set; }
            public int areatype { get; set; }
            public string areatypename { get; set; }
            public string desc { get; set; }
            public string url { get; set; }
        }
    }

    public class Objectproperty
    {
        [JsonIgnore]
        public string id { get; set; }
        [JsonIgnore]
        public int objectgroup { get; set; }
        [JsonIgnore]
        public string text { get; set; }
        /// <summary>
        /// Only textweb and showwebobject take part in JSON handling; the other members keep their
        /// defaults, such as null and 0.
        /// </summary>
        public string textweb { get; set; }
        public bool showwebobject { get; set; }
        [JsonIgnore]
        public bool iscategory { get; set; }
    }

    public class Image
    {
        /// <summary>
        /// url, type and mimetype are the only serialized members; seqno and size stay 0 after
        /// reading.
        /// </summary>
        public string url { get; set; }
        [JsonIgnore]
        public int seqno { get; set; }
        [JsonIgnore]
        public int size { get; set; }
        public string type { get; set; }
        public string mimetype { get; set; }
    }

    public class Objecttype
    {
        [JsonIgnore]
        public int? id { get; set; }
        public string name { get; set; }
        [JsonIgnore]
        public int? size { get; set; }
        [JsonIgnore]
        public int? objectgroup { get; set; }
        [JsonIgnore]
        public string objectgroupname { get; set; }
        [JsonIgnore]
        public int? objecttypegroup { get; set; }
        [JsonIgnore]
        public string objecttypegroupname { get; set; }
    }

    public class Realestate
    {
        [JsonIgnore]
        public string id { get; set; }
        [JsonIgnore]
        public string number { get; set; }
        [JsonIgnore]
        public string name { get; set; }
        [JsonIgnore]
        public string popularname { get; set; }
        public string designation { get; set; }
        [JsonIgnore]
        public string address1 { get; set; }
        [JsonIgnore]
        public string address2 { get; set; }
        [JsonIgnore]
        public string address3 { get; set; }
        /// <summary>
        /// Nullable, so a missing or null JSON year stays null instead of becoming 0.
        /// </summary>
        public int? builtyear { get; set; }
        public int? rebuiltyear { get; set; }
        [JsonIgnore]
        public double? latitude { get; set; }
        [JsonIgnore]
        public double? longitude { get; set; }
        [JsonIgnore]
        public string url { get; set; }
    }
}
