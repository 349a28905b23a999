/*
 * Shared constant tables for the web site: route paths, Swedish display texts, search section and
 * list type labels, and a lookup from English property type keys to Swedish labels. The nested
 * classes only group values, and nothing here is computed.
 */
using System.Collections.Generic;

namespace Galtenix.Web
{
    public class Constants
    {
        /// <summary>
        /// Because this is a const, its value is copied into calling assemblies at build time, so
        /// changing it means rebuilding them.
        /// </summary>
        public const char CategoryFilterSeparator = '|';

        /// <summary>
        /// Keys are compared case-sensitively by the default comparer, so "office" is not found;
        /// "Industri" and "Industry" both give the same label.
        /// </summary>
        public static Dictionary<string, string> ObjektvisionTypesList = new Dictionary<string, string>
        {
            { "All", ObjektvisionTypes.All },
            { "Shop", ObjektvisionTypes.Shop },
            { "Coworking", ObjektvisionTypes.Coworking },
            { "Industri", ObjektvisionTypes.Industri },
            { "Industry", ObjektvisionTypes.Industri },
            { "Office", ObjektvisionTypes.Office },
            { "OfficeHotel", ObjektvisionTypes.OfficeHotel },
            { "Stock", ObjektvisionTypes.Stock },
            { "Storage", ObjektvisionTypes.Storage },
            { "Other", ObjektvisionTypes.Other }
        };

        public static string[] ItemUrlSlugs = { "jobb", "lagenhet", "pressrelease", "atervinningstation", "atervinningsstation" };

        public static class Routes
        {
            public const string RecyclingMapRoute = "api/RecyclingGuide/GetMap";
            public const string RecyclingSearchRoute = "api/RecyclingGuide/GetItemResult";
            public const string RecyclingSearchGetAreaMapsRoute = "api/RecyclingGuide/GetContainers";
            /// <summary>
            /// The company and private navigation routes differ only in the value of the isCompany
            /// query parameter.
            /// </summary>
            public const string NavigationCompanyRoute = "api/navigation/?isCompany=true";
            public const string NavigationPrivateRoute = "api/navigation/?isCompany=false";

            /// <summary>
            /// Lists four of the five route constants; the containers route is not among them.
            /// </summary>
            public static readonly string[] OfflineRoutes =
            {
                RecyclingMapRoute,
                RecyclingSearchRoute,
                NavigationCompanyRoute,
                NavigationPrivateRoute
            };
        }

        /// <summary>
        /// Swedish user-facing messages, one per content kind, each saying that the kind is not
        /// available offline.
        /// </summary>
        public class Texts
        {
            public const string NewsOfflineMessage = "Nyheter är inte tillgängliga när du är offline.";
            public const string PressOfflineMessage = "Pressmeddelanden är inte tillgängliga när du är offline.";
            public const string JobsOfflineMessage = "Jobb är inte tillgängliga när du är offline.";
            public const string OpenHoursOfflineMessage = "Öppettider är inte tillgängliga när du är offline.";
            public const string ApartmentsOfflineMessage = "Bostäder är inte tillgängliga när du är offline.";
        }

        public class SearchSections
        {
            public const string Company = "Företag";
            public const string CompanyButtonText = "Företag & Föreningar";
            public const string Private = "Privat";
        }

        public class MeterChange
        {
            public const string Planed = "Planerade";
            public const string Ongoing = "Pågående";
            public const string Complete = "Avslutade";
        }

        /// <summary>
        /// Lower-case list type keys; NewsItemTypes holds the Swedish display labels for the same
        /// three kinds.
        /// </summary>
        public class NewsListType
        {
            public const string Press = "press";
            public const string News = "news";
            public const string All = "all";
        }

        public class NewsItemTypes
        {
            public const string Press = "Pressmeddelanden";
            public const string News = "Nyheter";
            /// <summary>
            /// Same text as ObjektvisionTypes.All, so the two labels read alike on screen.
            /// </summary>
            public const string All = "Alla typer";
        }

        public class Areas
        {
            public const string West = "Västra distriktet";
            public const string East = "Östra distriktet";
            public const string South = "Södra distriktet";
        }

        /// <summary>
        /// Swedish labels used as the values in ObjektvisionTypesList; OfficeHotel and Coworking
        /// share one label.
        /// </summary>
        public class ObjektvisionTypes
        {
            public const string All = "Alla typer";
            public const string Shop = "butiker";
            public const string Industri = "industrier/verkstäder";
            public const string Office = "kontor";
            public const string OfficeHotel = "kontorshotell";
            public const string Coworking = "kontorshotell";
            public const string Stock = "lager/logistik";
            public const string Storage = "förråd";
            public const string Other = "övrigt";
        }

        public static class Forms
        {
            public const string VerifiedUserFormKey = "ckformsvu";
        }
    }
}
