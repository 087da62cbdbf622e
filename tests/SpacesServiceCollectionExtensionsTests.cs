/*
 * Checks that every service AddSpaces registers can be built, that the "Spaces" category routes to
 * the default storage instance, and that a null collection is refused.
 */
using Duende.Storage;
using Duende.Storage.Builder;
using Duende.Storage.Internal;
using Microsoft.Extensions.DependencyInjection;

namespace Duende.Spaces.Tests;

public class SpacesServiceCollectionExtensionsTests
{
    [Fact]
    public void AddSpaces_registers_buildable_services_and_routes_the_spaces_category()
    {
        var services = new ServiceCollection().AddSingleton<IPooledStore, PooledStore>().AddSpaces();

        // With ValidateOnBuild, building throws if any registered service's constructor
        // dependencies cannot be resolved, so reaching the next line proves the registrations are
        // complete.
        using var provider = services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true });

        // GetOrAddStorageInstanceRouter returns the router already in the collection, so this
        // reads the mapping AddSpaces added.
        Assert.Equal(StorageInstanceId.Default, services.GetOrAddStorageInstanceRouter().Mappings[SpacesCategoryExtensions.Spaces]);
        Assert.Throws<ArgumentNullException>(() => ((IServiceCollection)null!).AddSpaces());
    }
}
