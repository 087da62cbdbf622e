using Duende.Storage;
using Duende.Storage.Builder;
using Duende.Storage.Internal;
using Duende.Storage.Internal.Builder;
using Duende.Storage.Internal.Outbox;
using Duende.Spaces.Internal;
using Duende.Spaces.Internal.Licensing;
using Duende.Spaces.Internal.Storage;
using Microsoft.Extensions.Caching.Hybrid;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Duende.Spaces;

/// <summary>
/// Extension methods for configuring Duende IdentityServer Spaces services.
/// </summary>
public static class SpacesServiceCollectionExtensions
{
    /// <summary>
    /// Adds Duende Spaces services to the service collection.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <returns>The service collection for chaining.</returns>
    /// <exception cref="ArgumentNullException">Thrown when services is null.</exception>
    public static IServiceCollection AddSpaces(this IServiceCollection services)
    {
        // This overload routes the Spaces category to the default storage instance.
        return AddSpaces(services, StorageInstanceId.Default);
    }

    /// <summary>
    /// Adds Duende Spaces services to the service collection, emitting table-DSO rows via
    /// <paramref name="storageInstanceId"/>. The <see cref="SpacesCategoryExtensions.Spaces"/>
    /// routing mapping is added as part of this call; consumers who want per-category
    /// routing should configure the services themselves and use the default
    /// <see cref="StorageInstanceId.Default"/> overload.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="storageInstanceId">
    /// The storage instance under which the host's Spaces table DSOs are emitted and queried.
    /// Multi-tenant hosts hand each tenant its own id (which can be a per-tenant connection
    /// string or an in-process tenant id) so each tenant gets its own durable Spaces history.
    /// </param>
    /// <returns>The service collection for chaining.</returns>
    /// <exception cref="ArgumentNullException">Thrown when services is null.</exception>
    internal static IServiceCollection AddSpaces(
        this IServiceCollection services,
        StorageInstanceId storageInstanceId)
    {
        // This must run before the router and mapping calls, which would otherwise fail on a null
        // collection with a less clear exception.
        ArgumentNullException.ThrowIfNull(services);

        // Audit-event routing for the Spaces category. Audit emits land under the Spaces table
        // DSO that the DbContext writes to, so audit-side AtIsoTime queries from a dump scan
        // walk the same DSO they always have.
        services
            .GetOrAddStorageInstanceRouter()
            .AddMapping(SpacesCategoryExtensions.Spaces, storageInstanceId);

        // Storage side wiring (always required when Spaces is enabled).
        services.AddTransient<IStorageFactory, SpacesStorageFactory>();
        services.AddTransient<IPartitionedStorageFactory, SpacesPartitionedStorageFactory>();
        // The concrete default factory stays resolvable by its own type, so the space-aware
        // factory registered above can take it as a dependency. TryAdd keeps a host's earlier
        // registration.
        services.TryAddTransient<DefaultPartitionedStorageFactory>();

        // Spaces shared-category plumbing.
        services.TryAddSingleton<ISpaceContextAccessor, Internal.SpaceContextAccessor>();
        services.TryAddTransient<Internal.Storage.ManagementStorageAccessor>();
        services.TryAddTransient<Internal.Storage.SpaceRepository>();

        // The TryAdd registrations below yield to any implementation the host registered earlier,
        // so a host can override the store, rewriter or admin by registering it before this call.
        services.TryAddTransient<SpaceRouting>();
        services.TryAddTransient<ISpaceStore, SpaceStore>();
        services.TryAddTransient<Internal.ISpacePathRewriter, Internal.DefaultSpacePathRewriter>();
        // This uses AddTransient rather than TryAdd, so it is appended even when another provider
        // exists; a single resolve gets the last registration, and an enumerable resolve gets
        // every registration.
        services.AddTransient<IAmbientOutboxProcessingContextProvider, SpaceAwareAmbientOutboxProcessingContext>();
        services.TryAddTransient<ISpaceAdmin, SpaceAdmin>();

        // Hybrid cache: register HybridCache (in-process layer) so the per-request hybrid cache
        // provider has a real backend, then replace the plain IHybridCacheFactory with one that
        // pairs that with the durable cache reader+writer.
        services.AddHybridCache();
        // Replace swaps out any IHybridCacheFactory registered before this point, including the
        // one AddHybridCache may have added, so resolution always yields the space-aware factory.
        services.Replace(ServiceDescriptor.Transient<IHybridCacheFactory, SpaceAwareHybridCacheFactory>());

        // DSO registration: register SpaceDso.V1 for discovery/schema.
        services.AddDsoRegistration<Internal.Storage.SpaceDso.V1>();

        // Options
        services.AddOptions<SpacesOptions>();

        // Licensing: pick up an injected TimeProvider if the host registered one, or fall back
        // to wall-clock TimeProvider.System so license validation works out of the box.
        services.TryAddSingleton(TimeProvider.System);
        // TryAdd lets a host that has already registered its own validator or TimeProvider keep
        // it. Calling AddSpaces a second time leaves these singletons unchanged.
        services.TryAddSingleton<Duende.Private.Licencing.V2.LicenseValidator>();
        services.TryAddSingleton<SpacesLicenseValidator>();

        // The same collection is returned so that calls can be chained.
        return services;
    }
}
