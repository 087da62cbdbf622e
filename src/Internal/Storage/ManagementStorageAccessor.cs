using Duende.Storage.Internal;

namespace Duende.Spaces.Internal.Storage;

// The spaces are kept in the default pool, opened straight from the pooled store: going through
// IStorageFactory would ask the space store again and loop.
internal sealed class ManagementStorageAccessor(IPooledStore pooledStore)
{
    public IStorage GetStorage() => pooledStore.OpenPool(Duende.Storage.Internal.PoolId.Default);
}
