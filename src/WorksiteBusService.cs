/*
 * In-process message bus keyed by message type. Subscribe stores a handler under a new GUID in the
 * map for its type and returns that GUID. Emit logs the message as JSON and calls each handler
 * registered under its type T. Unsubscribe removes the GUID from whichever type holds it. Both
 * levels of the map are ConcurrentDictionary instances shared by all callers of the singleton.
 */
using Microsoft.Extensions.Logging;
using OndeoSystems.Em2s;
using Lordetro.Aquadvanced.Worksites.Application.Ports;
using System.Collections.Concurrent;
using System.Text.Json;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure;

internal class WorksiteBusService : IWorksitesBusService
{
    private readonly ILogger<WorksiteBusService> logger;

    /// <summary>
    /// The outer key is the message type; the inner map links each subscription id to a handler
    /// wrapped to accept the base message interface.
    /// </summary>
    private readonly ConcurrentDictionary<Type, ConcurrentDictionary<Guid, Func<IWorksitesBusMessage, ValueTask>>> subscriptionMap = new();

    public WorksiteBusService(ILogger<WorksiteBusService> logger)
    {
        this.logger = logger;
    }

    public void Emit<T>(T message) where T : class, IWorksitesBusMessage
    {
        ValidationHelper.IsNotNull(message, nameof(message));
        var jsonMessage = JsonSerializer.Serialize(message);
        logger.LogDebug("Emit message : \"{JsonMessage}\"", jsonMessage);

        // Matching uses typeof(T), the compile-time type, so a message emitted as a base type does
        // not reach subscribers of a derived type.
        if (!subscriptionMap.TryGetValue(typeof(T), out var messageHandlers)) { return; }

        foreach (var messageHandler in messageHandlers.Values)
        {
            messageHandler(message);
        }
    }

    public Guid Subscribe<T>(Func<T,ValueTask> messageHandler) where T : class, IWorksitesBusMessage
    {
        ValidationHelper.IsNotNull(messageHandler, nameof(messageHandler));

        var messageHandlers = subscriptionMap.GetOrAdd(typeof(T), _ =>
        {
            return new ConcurrentDictionary<Guid, Func<IWorksitesBusMessage, ValueTask>>();
        });

        var subscriptionId = Guid.NewGuid();

        // The wrapper casts back to T; the cast holds because Emit only calls handlers stored
        // under typeof(T).
        messageHandlers.TryAdd(subscriptionId, (message) => messageHandler((T)message));
        logger.LogDebug("Subscription for message : \"{Type}\" with id {Id} has been added", typeof(T).Name, subscriptionId);

        return subscriptionId;
    }

    public void Unsubscribe(Guid subscriptionId)
    {
        ValidationHelper.IsValidId(subscriptionId, nameof(subscriptionId));

        // Ids are fresh GUIDs, so the search stops at the first map that holds the id; an id found
        // in no map is ignored.
        foreach (var messageHandlers in subscriptionMap.Values)
        {
            if (messageHandlers.ContainsKey(subscriptionId))
            {
                messageHandlers.Remove(subscriptionId, out _);
                logger.LogDebug("Subscription with id {Id} has been canceled", subscriptionId);
                return;
            }
        }
    }
}
