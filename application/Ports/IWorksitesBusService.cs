namespace Lordetro.Aquadvanced.Worksites.Application.Ports;

/// <summary>
/// Marks a message that can travel on the worksites bus.
/// </summary>
public interface IWorksitesBusMessage
{
}

/// <summary>
/// In-process publish/subscribe bus of the worksites module.
/// </summary>
public interface IWorksitesBusService
{
    void Emit<T>(T message) where T : class, IWorksitesBusMessage;
    Guid Subscribe<T>(Func<T, ValueTask> messageHandler) where T : class, IWorksitesBusMessage;
    void Unsubscribe(Guid subscriptionId);
}
