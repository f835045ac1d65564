// The host's part: builds a small world, attaches the mod's Main, draws a frame, then one frame
// for each line of standard input, printing what the windows drew and where the players stand.
// A line is the caption of a button to click, with an optional number for the n-th button of that
// caption, e.g. "#6062 2"; "type N text" types the text into the N-th text field instead.
using UnityEngine;

var local = new GameObject("Local player").AddComponent<Network_Player>();
local.transform.position = new Vector3(0f, 1f, 0f);
local.PersonController.SwitchControllerType(ControllerType.Water);
ComponentManager<Network_Player>.Value = local;
var other = new GameObject("Other player").AddComponent<Network_Player>();
other.transform.position = new Vector3(40f, 1f, -25f);
Network_Player[] players = { local, other };

var chunks = new ChunkManager();
ComponentManager<ChunkManager>.Value = chunks;
chunks.AddSpawnerToCurrentSpawners(ChunkPointType.Island).spawnedObject.transform.position = new Vector3(120f, 0f, 80f);
chunks.AddSpawnerToCurrentSpawners(ChunkPointType.Wreck).spawnedObject.transform.position = new Vector3(-60f, -8f, 30f);
chunks.AddSpawnerToCurrentSpawners(ChunkPointType.Modded).spawnedObject.transform.position = new Vector3(15f, 0f, 10f);
chunks.AddSpawnerToCurrentSpawners(ChunkPointType.Deathbox).spawnedObject.SetActive(false);
WorldManager.DayCounter = 12;
Raft_Network.IsHost = true;
ChunkManager.RaftIsInsideChunkPoint = false;
ChunkManager.RaftDistanceToClosestChunkPoint = 18f;
ItemManager.GetAllItems().AddRange(new[]
{
    new Item_Base { UniqueName = "Block_Foundation", settings_buildable = new BuildableSettings { HasBuildablePrefabs = true }, settings_Inventory = new InventorySettings() },
    new Item_Base { UniqueName = "Plank", settings_buildable = new BuildableSettings(), settings_Inventory = new InventorySettings() },
    new Item_Base { UniqueName = "Coconut", settings_consumeable = new ConsumeableSettings(), settings_Inventory = new InventorySettings() },
    new Item_Base { UniqueName = "Helmet", settings_equipment = new EquipmentSettings(), settings_Inventory = new InventorySettings() },
    new Item_Base { UniqueName = "Rope", settings_Inventory = new InventorySettings() },
    new Item_Base { UniqueName = "Note" },
});

var mod = new GameObject("Mod");
mod.AddComponent<RaftMod.Main>();

string line = "";
for (int frame = 1; line != null; frame++, line = Console.ReadLine())
{
    int split = line.LastIndexOf(' ');
    string[] words = line.Split(' ', 3);
    if (words[0] == "type" && words.Length == 3 && int.TryParse(words[1], out int field))
        GUI.Type(field, words[2]);
    else if (split > 0 && int.TryParse(line[(split + 1)..], out int number))
        GUI.Click(line[..split], number);
    else if (line.Length > 0)
        GUI.Click(line);

    mod.SendMessage("OnGUI");
    Console.WriteLine($"--- frame {frame}: {line}");
    foreach (string drawn in GUI.Drawn)
        Console.WriteLine("  " + drawn);
    foreach (var player in players)
        Console.WriteLine($"{player.name}: {player.transform.position} {player.PersonController.controllerType}, synced {player.PersonController.networkPosition}");
}
