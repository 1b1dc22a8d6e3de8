using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine world, with the game's log captured.</summary>
public abstract class World
{
    protected readonly List<string> Log = new List<string>();

    protected World()
    {
        EngineHost.Reset();
        Application.logMessageReceived += (message, stack, type) => Log.Add(message);
    }

    protected static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }
}

public static class Contacts
{
    /// <summary>The physics engine's trigger contact: sent only between enabled colliders.</summary>
    public static void Touch(this Collider trigger, Collider other)
    {
        if (trigger.enabled && other.enabled) trigger.gameObject.SendMessage("OnTriggerEnter", other);
    }
}
