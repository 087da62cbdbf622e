// Stand-in for the storage library the code imports, which can't be had here: only what the code
// calls, with the pools kept in memory.
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;

namespace Duende.Storage
{
    public sealed record StorageInstanceId(string Value)
    {
        public static readonly StorageInstanceId Default = new("default");
    }
}

namespace Duende.Storage.Builder
{
    public sealed class StorageInstanceRouter
    {
        public Dictionary<string, StorageInstanceId> Mappings { get; } = [];

        public void AddMapping(string category, StorageInstanceId storageInstanceId) =>
            Mappings[category] = storageInstanceId;
    }

    public static class StorageInstanceRouterServiceCollectionExtensions
    {
        // One router per collection, so every caller adds its mappings to the same one.
        public static StorageInstanceRouter GetOrAddStorageInstanceRouter(this IServiceCollection services)
        {
            if (services.Select(d => d.ImplementationInstance).OfType<StorageInstanceRouter>().FirstOrDefault() is not { } router)
            {
                services.AddSingleton(router = new StorageInstanceRouter());
            }
            return router;
        }
    }
}

namespace Duende.Storage.Internal.Builder
{
    public sealed record DsoRegistration(Type DsoType);

    public static class DsoRegistrationServiceCollectionExtensions
    {
        // The DSO is named, not registered: the container could not build one.
        public static IServiceCollection AddDsoRegistration<TDso>(this IServiceCollection services) =>
            services.AddSingleton(new DsoRegistration(typeof(TDso)));
    }
}

namespace Duende.Storage.Internal.Outbox
{
    public interface IAmbientOutboxProcessingContextProvider;
}

namespace Duende.Storage.Internal
{
    public sealed record PoolId(int Value)
    {
        public static readonly PoolId Default = 0;

        public static implicit operator PoolId(int value) => new(value);
    }

    public interface IStorage
    {
        PoolId PoolId { get; }

        ConcurrentDictionary<string, object> Rows { get; }
    }

    public interface IStorageFactory
    {
        Task<IStorage> GetStorage(CancellationToken ct);
    }

    public interface IPooledStore
    {
        IStorage OpenPool(PoolId poolId);
    }

    public sealed class PooledStore : IPooledStore
    {
        private readonly ConcurrentDictionary<PoolId, IStorage> _pools = new();

        public IStorage OpenPool(PoolId poolId) => _pools.GetOrAdd(poolId, id => new MemoryStorage(id));

        private sealed record MemoryStorage(PoolId PoolId) : IStorage
        {
            public ConcurrentDictionary<string, object> Rows { get; } = new();
        }
    }

    public interface IPartitionedStorageFactory;

    public class DefaultPartitionedStorageFactory;

    public interface IHybridCacheFactory;
}
