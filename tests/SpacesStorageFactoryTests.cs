/*
 * Checks that the storage factory from AddSpaces opens the pool of the current space: pool 0 when
 * none is set, the saved pool when the space exists, and an error when it does not.
 */
using Duende.Storage.Internal;
using Microsoft.Extensions.DependencyInjection;
using PoolId = Duende.Spaces.PoolId;

namespace Duende.Spaces.Tests;

public class SpacesStorageFactoryTests
{
    [Fact]
    public async Task GetStorage_opens_the_pool_of_the_current_space()
    {
        var pools = new PooledStore();
        using var provider = new ServiceCollection().AddSingleton<IPooledStore>(pools).AddSpaces().BuildServiceProvider();
        var storageFactory = provider.GetRequiredService<IStorageFactory>();
        var spaceContext = provider.GetRequiredService<ISpaceContextAccessor>();
        await provider.GetRequiredService<ISpaceAdmin>().CreateSpace(new Space(new SpaceId("acme"), PoolId.Load(3)), default);

        // Assert.Same holds because PooledStore caches one storage per pool id, so OpenPool(0)
        // returns the very instance the factory opened.
        Assert.Same(pools.OpenPool(0), await storageFactory.GetStorage(default));

        spaceContext.CurrentSpaceId = new SpaceId("acme");
        Assert.Same(pools.OpenPool(3), await storageFactory.GetStorage(default));

        // An id with no saved space makes GetStorage throw instead of falling back to pool 0.
        spaceContext.CurrentSpaceId = new SpaceId("nobody");
        var error = await Assert.ThrowsAsync<InvalidOperationException>(() => storageFactory.GetStorage(default));
        Assert.Equal("Space with id nobody not found.", error.Message);
    }
}
