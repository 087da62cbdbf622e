using System.Text.Json;
using Duende.Spaces;
using Duende.Storage.Internal;
using Microsoft.Extensions.DependencyInjection;
using PoolId = Duende.Spaces.PoolId;

// The host's part: it hands Spaces the pooled store and adds Spaces to its services.
var provider = new ServiceCollection()
    .AddSingleton<IPooledStore, PooledStore>()
    .AddSpaces()
    .BuildServiceProvider();
var admin = provider.GetRequiredService<ISpaceAdmin>();
var spaceContext = provider.GetRequiredService<ISpaceContextAccessor>();
var storageFactory = provider.GetRequiredService<IStorageFactory>();

// "name=pool" creates a space; "name" opens that space's storage and prints its pool.
foreach (var arg in args)
{
    var parts = arg.Split('=', 2);
    try
    {
        var spaceId = new SpaceId(parts[0]);
        if (parts.Length == 2)
        {
            await admin.CreateSpace(new Space(spaceId, JsonSerializer.Deserialize<PoolId>(parts[1])!), default);
        }
        else
        {
            spaceContext.CurrentSpaceId = spaceId;
            var storage = await storageFactory.GetStorage(default);
            Console.WriteLine($"{parts[0]}: pool {storage.PoolId.Value}");
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"{parts[0]}: {e.Message}");
    }
}
