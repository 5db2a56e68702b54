/*
 * Reads a Unity IAP receipt in three JSON layers: the outer object's Payload property is a string
 * holding more JSON, whose "json" string is parsed a third time for the order fields. Any failure
 * is logged and stops the reading, so the object is still built.
 */
using System.Text.Json;

/// <summary>
/// A Google Play receipt as the store hands it over (Unity IAP's receipt: Store, TransactionID and a Payload
/// holding the purchase "json" and its "signature"), read into the purchase's own fields.
/// </summary>
public class GooglePurchaseData
{
    public string inAppPurchaseData;
    public string inAppDataSignature;
    public string orderId;
    public string packageName;
    public string productId;
    public long purchaseTime;
    public int purchaseState;
    public string purchaseToken;

    public GooglePurchaseData(string receipt)
    {
        // A null or empty receipt leaves every field at its default, null or 0.
        if (string.IsNullOrEmpty(receipt))
        {
            return;
        }
        try
        {
            // Payload is JSON text inside a string, so it needs its own Parse; a missing Payload,
            // json or signature throws and is caught below.
            using (JsonDocument doc = JsonDocument.Parse(receipt))
            using (JsonDocument payload = JsonDocument.Parse(doc.RootElement.GetProperty("Payload").GetString()))
            {
                inAppPurchaseData = payload.RootElement.GetProperty("json").GetString();
                inAppDataSignature = payload.RootElement.GetProperty("signature").GetString();
            }
            using (JsonDocument purchase = JsonDocument.Parse(inAppPurchaseData))
            {
                JsonElement p = purchase.RootElement;
                JsonElement v;
                // Absent properties keep their default, but a value of the wrong JSON kind throws.
                if (p.TryGetProperty("orderId", out v)) orderId = v.GetString();
                if (p.TryGetProperty("packageName", out v)) packageName = v.GetString();
                if (p.TryGetProperty("productId", out v)) productId = v.GetString();
                if (p.TryGetProperty("purchaseTime", out v)) purchaseTime = v.GetInt64();
                if (p.TryGetProperty("purchaseState", out v)) purchaseState = v.GetInt32();
                if (p.TryGetProperty("purchaseToken", out v)) purchaseToken = v.GetString();
            }
        }
        catch (System.Exception e)
        {
            // Fields read before the exception stay set; the rest keep defaults.
            Debugger.LogWarning("[GooglePurchaseData] unreadable receipt: {0}", e.Message);
        }
    }
}
