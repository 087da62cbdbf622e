/*
 * Implements the storage library's outbox context provider marker interface, adding no members.
 */
using Duende.Storage.Internal.Outbox;

namespace Duende.Spaces.Internal;

internal sealed class SpaceAwareAmbientOutboxProcessingContext : IAmbientOutboxProcessingContextProvider;
