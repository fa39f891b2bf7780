/*
 * Checks JsonWritableOptionsBuilder against an in-memory JsonNode. Set with a property selector
 * writes the value under that property's name and leaves other keys in place. A selector that is
 * not a plain property access is refused with NotSupportedException.
 */
using System.Text.Json.Nodes;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Internal.Helpers;
using DraraRel.Configuration.Options;
using Xunit;

namespace DraraRel.Tests.Configuration;

public class JsonWritableOptionsBuilderTests
{
    [Fact]
    public void Set_writes_the_selected_property_into_the_option_node()
    {
        var node = JsonNode.Parse("""{ "IsEnabled": true }""")!;
        var builder = new JsonWritableOptionsBuilder<SellalixVpnOptions>(node);

        builder.Set(x => x.UserTransportProtocolOverride, TransportProtocol.IKEv2);

        // The enum value is stored as its name string, not as its number.
        Assert.Equal("IKEv2", node["UserTransportProtocolOverride"]!.GetValue<string>());
        Assert.True(node["IsEnabled"]!.GetValue<bool>());
    }

    [Fact]
    public void Set_refuses_a_selector_that_is_not_a_property()
    {
        var builder = new JsonWritableOptionsBuilder<SellalixVpnOptions>(new JsonObject());

        Assert.Throws<NotSupportedException>(() => builder.Set(x => x.ProviderName.ToUpper(), "VPN"));
    }
}
