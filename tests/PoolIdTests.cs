/*
 * Checks that PoolId.Load accepts zero as the default and rejects negatives, and that JSON writes
 * a pool id as a bare number; reading "-1" fails with the same ArgumentException.
 */
using System.Text.Json;

namespace Duende.Spaces.Tests;

public class PoolIdTests
{
    [Fact]
    public void Load_refuses_negatives_and_json_carries_the_bare_number_through_load()
    {
        Assert.Equal(PoolId.Default, PoolId.Load(0));
        Assert.Equal("Pool ID must be non-negative.", Assert.Throws<ArgumentException>(() => PoolId.Load(-1)).Message);

        Assert.Equal("7", JsonSerializer.Serialize(PoolId.Load(7)));
        Assert.Equal(PoolId.Load(7), JsonSerializer.Deserialize<PoolId>("7"));
        Assert.Throws<ArgumentException>(() => JsonSerializer.Deserialize<PoolId>("-1"));
    }
}
