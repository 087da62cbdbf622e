/*
 * Implements the storage library's partitioned storage factory marker interface, adding no
 * members.
 */
using Duende.Storage.Internal;

namespace Duende.Spaces.Internal;

internal sealed class SpacesPartitionedStorageFactory : IPartitionedStorageFactory;
