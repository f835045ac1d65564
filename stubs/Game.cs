// Stand-in for the host game's types, under the names the mod uses; the game itself can't be had
// here. The host (example/, tests/) fills the slots and the statics.
using System.Collections.Generic;
using UnityEngine;

// A slot for the game's one instance of a type (the local player, the chunk manager).
public static class ComponentManager<T>
{
    public static T Value;
}

public class Network_Player : MonoBehaviour
{
    public PersonController PersonController = new PersonController();
}

public enum ControllerType
{
    Ground,
    Water
}

public class PersonController
{
    public ControllerType controllerType;
    // The position the network syncs to the other players, for the host to read.
    public Vector3 networkPosition;

    public void SwitchControllerType(ControllerType type)
    {
        controllerType = type;
    }

    public void SetNetworkPosition(Vector3 position)
    {
        networkPosition = position;
    }
}

public enum ChunkPointType
{
    Island,
    Wreck,
    Modded,
    Deathbox
}

public class ChunkPointRule
{
    public ChunkPointType ChunkPointType;
}

public class ChunkPoint
{
    public ChunkPointRule rule;
    public GameObject spawnedObject;

    public bool HasSpawnedObject => spawnedObject != null;
}

public class ChunkManager
{
    public static bool RaftIsInsideChunkPoint;
    public static float RaftDistanceToClosestChunkPoint = -1f;

    readonly List<ChunkPoint> chunkPoints = new List<ChunkPoint>();

    public List<ChunkPoint> GetAllChunkPointsList() => chunkPoints;

    // The point's spawned object is active, named after its type, at the origin (the host may
    // move it).
    public ChunkPoint AddSpawnerToCurrentSpawners(ChunkPointType type)
    {
        var point = new ChunkPoint { rule = new ChunkPointRule { ChunkPointType = type }, spawnedObject = new GameObject(type.ToString()) };
        chunkPoints.Add(point);
        return point;
    }

    // The second argument is not used by this stand-in.
    public void ClearChunkPoints(ChunkPointType type, uint unused)
    {
        chunkPoints.RemoveAll(point => point.rule.ChunkPointType == type);
    }

    public void ClearAllChunkPoints()
    {
        chunkPoints.Clear();
    }
}

public static class WorldManager
{
    public static int DayCounter;
}

public static class Raft_Network
{
    public static bool IsHost;
}

public class Item_Base
{
    public string UniqueName;
    public BuildableSettings settings_buildable;
    public ConsumeableSettings settings_consumeable;
    public EquipmentSettings settings_equipment;
    public InventorySettings settings_Inventory;
}

// The items the game knows, a list the host fills.
public static class ItemManager
{
    static readonly List<Item_Base> items = new List<Item_Base>();

    public static List<Item_Base> GetAllItems() => items;
}

public class BuildableSettings
{
    public bool HasBuildablePrefabs;
}

public class ConsumeableSettings
{
}

public class EquipmentSettings
{
}

public class InventorySettings
{
}
