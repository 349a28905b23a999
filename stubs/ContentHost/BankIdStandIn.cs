// Stand-in for the BankID sign-in service the host passes forms on to (a sign-in service: not
// rebuilt). It issues orders, shows a QR code for each, and completes an order it issued on its
// third poll, the second one reporting that the user is signing. No one is identified: the
// verified user key is a new random value.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using QRCoder;

namespace ContentHost;

public static class BankIdStandIn
{
    /// <summary>
    /// The open orders and how many times each was polled.
    /// </summary>
    private static readonly ConcurrentDictionary<string, int> Orders = new();

    public static void MapBankIdStandIn(this IEndpointRouteBuilder app)
    {
        app.MapGet("/api/identity/authautostart", () => ContentApi.Json(new JsonObject
        {
            ["orderRef"] = NewOrder(),
            ["autoStartToken"] = Guid.NewGuid().ToString()
        }));

        app.MapGet("/api/identity/qr", () =>
        {
            var orderRef = NewOrder();
            using var generator = new QRCodeGenerator();
            var png = new PngByteQRCode(generator.CreateQrCode("bankid." + orderRef, QRCodeGenerator.ECCLevel.L)).GetGraphic(4);
            return ContentApi.Json(new JsonObject { ["image"] = Convert.ToBase64String(png), ["orderRef"] = orderRef });
        });

        app.MapGet("/api/identity/poll", (string? orderRef) =>
        {
            if (orderRef == null || !Orders.TryGetValue(orderRef, out _))
            {
                return ContentApi.Json(new JsonObject { ["failed"] = true, ["message"] = "Ordern finns inte. Försök igen." });
            }
            var polls = Orders.AddOrUpdate(orderRef, 1, (_, count) => count + 1);
            if (polls >= 3)
            {
                Orders.TryRemove(orderRef, out _);
                return ContentApi.Json(new JsonObject { ["success"] = true, ["message"] = "Klart.", ["verifiedUserKey"] = Guid.NewGuid().ToString("N") });
            }
            return ContentApi.Json(new JsonObject
            {
                ["userSign"] = polls == 2,
                ["message"] = polls == 2 ? "Skriv in din säkerhetskod i BankID-appen." : "Starta BankID-appen."
            });
        });

        app.MapGet("/api/identity/cancel", (string? orderRef) =>
        {
            Orders.TryRemove(orderRef ?? string.Empty, out _);
            return ContentApi.Json(new JsonObject { ["orderRef"] = orderRef });
        });
    }

    private static string NewOrder()
    {
        var orderRef = Guid.NewGuid().ToString();
        Orders[orderRef] = 0;
        return orderRef;
    }
}
