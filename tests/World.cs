using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's and the game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaftMod.Tests
{
    // The host's part for one test: a local player at the origin in water, a chunk manager, and
    // Main attached to a GameObject; other players are added by the test.
    class World
    {
        public readonly Network_Player Local = new GameObject("Local").AddComponent<Network_Player>();
        public readonly ChunkManager Chunks = new ChunkManager();
        readonly GameObject mod = new GameObject("Mod");

        public World(bool host = true)
        {
            // Players from earlier tests leave the scene.
            foreach (var player in Object.FindObjectsOfType<Network_Player>())
            {
                if (player != Local)
                {
                    player.gameObject.SetActive(false);
                }
            }

            Local.PersonController.SwitchControllerType(ControllerType.Water);
            ComponentManager<Network_Player>.Value = Local;
            ComponentManager<ChunkManager>.Value = Chunks;
            Raft_Network.IsHost = host;
            mod.AddComponent<Main>();
        }

        public ChunkPoint AddPoint(ChunkPointType type, float x, float y, float z)
        {
            ChunkPoint point = Chunks.AddSpawnerToCurrentSpawners(type);
            point.spawnedObject.transform.position = new Vector3(x, y, z);
            return point;
        }

        public List<string> Frame(string click = null, int number = 1)
        {
            if (click != null)
            {
                GUI.Click(click, number);
            }

            mod.SendMessage("OnGUI");
            return GUI.Drawn;
        }
    }
}
