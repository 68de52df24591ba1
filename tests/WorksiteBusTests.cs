/*
 * Checks that the bus delivers each emitted message only to handlers subscribed to its type and
 * stops after unsubscribing. It also checks that the bus rejects a null message or an empty
 * subscription id.
 */
using Microsoft.Extensions.DependencyInjection;
using Lordetro.Aquadvanced.Worksites.Application.Ports;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.Tests;

public class WorksiteBusTests
{
    public record Ping(int Number) : IWorksitesBusMessage;

    public record Pong : IWorksitesBusMessage;

    [Fact]
    public void Handlers_get_the_messages_emitted_as_their_type_until_unsubscribed()
    {
        using var provider = WorksiteServices.Build();
        var bus = provider.GetRequiredService<IWorksitesBusService>();
        var pings = new List<int>();
        var pongs = 0;
        var subscriptionId = bus.Subscribe<Ping>(ping => { pings.Add(ping.Number); return ValueTask.CompletedTask; });
        // Exists only to prove that Ping emissions never reach another type's handler.
        bus.Subscribe<Pong>(_ => { pongs++; return ValueTask.CompletedTask; });

        bus.Emit(new Ping(1));
        bus.Emit(new Ping(2));
        bus.Unsubscribe(subscriptionId);
        bus.Emit(new Ping(3));

        // The asserts run without awaiting, so the handlers must have run by the time Emit
        // returns.
        Assert.Equal([1, 2], pings);
        Assert.Equal(0, pongs);
        Assert.Throws<ArgumentNullException>(() => bus.Emit<Ping>(null!));
        Assert.Throws<ArgumentException>(() => bus.Unsubscribe(Guid.Empty));
    }
}
