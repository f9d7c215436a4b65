using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Server price tiers for the bidding ad networks: network, then country, then the unit ids of
/// each ad type with their floor prices. Lookups ignore case and surrounding blanks of both keys
/// once InitNormalizedMap has run.
/// </summary>
public class AdSourceData
{
    [JsonProperty("networks")]
    public Dictionary<string, Dictionary<string, AdTypeData>> Networks;

    private Dictionary<string, Dictionary<string, AdTypeData>> normalizedMap;

    public void InitNormalizedMap()
    {
        normalizedMap = new Dictionary<string, Dictionary<string, AdTypeData>>();
        if (Networks == null)
        {
            return;
        }
        foreach (var network in Networks)
        {
            var countries = new Dictionary<string, AdTypeData>();
            if (network.Value != null)
            {
                foreach (var country in network.Value)
                {
                    countries[Normalize(country.Key)] = country.Value;
                }
            }
            normalizedMap[Normalize(network.Key)] = countries;
        }
    }

    public bool TryGetNormalizedAdData(string network, string country, out AdTypeData data)
    {
        data = null;
        return normalizedMap != null
            && normalizedMap.TryGetValue(Normalize(network), out var countries)
            && countries.TryGetValue(Normalize(country), out data)
            && data != null;
    }

    private static string Normalize(string key) => (key ?? "").Trim().ToLowerInvariant();
}

/// <summary>Unit ids with their floor prices, per ad type.</summary>
public class AdTypeData
{
    public Dictionary<string, float> Interstitial;
    public Dictionary<string, float> Reward;
}
