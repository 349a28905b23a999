/*
 * Expands address ranges into a sorted list of address strings with duplicates removed. Each
 * street number from StartNumber to EndNumber is combined with a letter range, a colon-separated
 * house-number range, or nothing.
 */
using Galtenix.Web.Shared.ViewModels.Lists;

namespace Galtenix.Web.Client.Factories
{
    public class NeighborhoodStreetsFactory : INeighborhoodStreetsFactory
    {
        public List<string> GetAllAddresses(List<NeighborhoodAddressViewModel> addresses)
        {
            List<string> streetAddresses = new List<string>();
            foreach (var address in addresses)
            {
                // Example: street S, numbers 3 to 4, letters A to B gives S 3A, S 3B, S 4A, S 4B.
                // With no letter and house numbers 1 to 2 instead, it gives S 3:1, S 3:2, S 4:1, S
                // 4:2. If StartNumber exceeds EndNumber, the address adds nothing.
                for (var i = address.StartNumber; i <= address.EndNumber; i++)
                {
                    var baseAddress = $"{address.Streetname} {i}";
                    var startHouseNumber = address.StartHouseNumber ?? 0;
                    var endHouseNumber = address.EndHouseNumber ?? startHouseNumber;

                    if (!string.IsNullOrEmpty(address.StartLetter))
                    {
                        if (string.IsNullOrEmpty(address.EndLetter) || address.StartLetter.Equals(address.EndLetter))
                        {
                            streetAddresses.Add(baseAddress + address.StartLetter);
                        }
                        else
                        {
                            // char.Parse accepts only one-character strings. Letters step by
                            // character code up to EndLetter inclusive.
                            for (var startLetter = char.Parse(address.StartLetter);
                                startLetter <= char.Parse(address.EndLetter);
                                startLetter++)
                            {
                                streetAddresses.Add($"{baseAddress}{startLetter}");
                            }
                        }
                    }
                    else if (startHouseNumber > 0)
                    {
                        for (var startNumber = startHouseNumber;
                            startNumber <= endHouseNumber;
                            startNumber++)
                        {
                            streetAddresses.Add($"{baseAddress}:{startNumber}");
                        }
                    }
                    else
                    {
                        streetAddresses.Add(baseAddress);
                    }
                }
            }

            // Sorting uses the default culture-aware string comparison, so S 10 comes before S 2.
            // Distinct drops entries produced by overlapping ranges.
            return streetAddresses.OrderBy(x => x).Distinct().ToList();
        }
    }
}
