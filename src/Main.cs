/*
 * Draws three draggable windows every GUI pass: chunk points, the other players, and a list of
 * items with their categories. The players window can move another player to the local player,
 * move the local player to another player, or move the local player to typed coordinates. All
 * three moves take the same steps: raise the target point by one unit, switch a water controller
 * to ground, then set both the transform and the network position. RunChunkTypeRoutine asks the
 * ChunkManager for a spawner, waits one frame, then calls RefreshChunkPoints, which rebuilds the
 * cached point list and fills the type array once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RaftMod
{
    public partial class Main: MonoBehaviour
    {
        /// <summary>
        /// Rebuilt from scratch by RefreshChunkPoints, with null entries left out.
        /// </summary>
        List<ChunkPoint> chunkPoints = new List<ChunkPoint>();
        /// <summary>
        /// Stays null until the first RefreshChunkPoints, which fills it with every ChunkPointType
        /// value.
        /// </summary>
        ChunkPointType[] chunkPointTypes;
        float timeSinceRefresh;
        GUIStyle headerStyle;
        GUIStyle buttonStyle;
        Vector2 chunkScrollPosition;
        Vector2 typeScrollPosition;
        /// <summary>
        /// Immediate-mode text fields keep no state of their own, so the typed text must live in
        /// these fields between GUI passes.
        /// </summary>
        string xText = "";
        string yText = "";
        string zText = "";
        string chunkLabel = "";
        bool addingChunkPoint;
        /// <summary>
        /// Each rect is written back from GUILayout.Window, so a window stays where it was dragged.
        /// </summary>
        Rect chunkWindowRect = new Rect(20f, 20f, 420f, 620f);
        Rect playersWindowRect = new Rect(460f, 20f, 300f, 300f);
        Rect itemsWindowRect = new Rect(460f, 340f, 300f, 300f);
        Vector2 itemScrollPosition;

        void OnGUI()
        {
            // The styles are made from the skin once, on the first frame.
            if (headerStyle == null)
            {
                headerStyle = new GUIStyle(GUI.skin.label) { fontSize = 14 };
                buttonStyle = new GUIStyle(GUI.skin.button) { fontSize = 11 };
            }

            // GUILayout.Window tells windows apart by id, so ids 1, 2 and 3 must stay distinct.
            chunkWindowRect = GUILayout.Window(1, chunkWindowRect, DrawChunkDebugWindow, "Chunk points");
            playersWindowRect = GUILayout.Window(2, playersWindowRect, DrawPlayersWindow, "Players");
            itemsWindowRect = GUILayout.Window(3, itemsWindowRect, DrawItemsWindow, "Items");
        }

        void DrawItemsWindow(int windowId)
        {
            // The fixed 260-pixel height keeps a long item list scrolling inside the 300-pixel
            // window instead of stretching it.
            itemScrollPosition = GUILayout.BeginScrollView(itemScrollPosition, GUILayout.Height(260f));
            foreach (var item in ItemManager.GetAllItems())
            {
                GUILayout.BeginHorizontal(GUI.skin.box);
                GUILayout.Label(item.UniqueName, GUILayout.Width(160f));
                GUILayout.Label(ClassifyItemCategory(item));
                GUILayout.EndHorizontal();
            }
            GUILayout.EndScrollView();
            // Called last, so the labels and buttons drawn above get their clicks before the
            // window takes the drag.
            GUI.DragWindow();
        }

        void DrawPlayersWindow(int windowId)
        {
            GUILayout.BeginVertical();
            GUILayout.Label("Players", headerStyle);
            // Compared by reference below, so the local player gets no row of its own.
            var localPlayer = ComponentManager<Network_Player>.Value;
            foreach (var other in FindObjectsOfType<Network_Player>())
            {
                if (other == localPlayer)
                    continue;

                GUILayout.BeginHorizontal(GUI.skin.box);
                GUILayout.Label(other.name, GUILayout.Width(140f));
                if (GUILayout.Button("Bring", buttonStyle))
                {
                    MovePlayerToLocal(other);
                }

                if (GUILayout.Button("Go to", buttonStyle))
                {
                    MoveLocalToPlayer(other);
                }
                GUILayout.EndHorizontal();
            }

            // x, y and z, as the chunk teleports write them, in the current culture.
            GUILayout.Label("Position", headerStyle);
            GUILayout.BeginHorizontal();
            xText = GUILayout.TextField(xText);
            yText = GUILayout.TextField(yText);
            zText = GUILayout.TextField(zText);
            GUILayout.EndHorizontal();
            // The && chain parses only after a click, and any field that fails to parse cancels
            // the move; for example "10", "5" and "abc" move nothing.
            if (GUILayout.Button("Go", buttonStyle)
                && float.TryParse(xText, out float x) && float.TryParse(yText, out float y) && float.TryParse(zText, out float z))
            {
                ApplyNetworkPosition(new Vector3(x, y, z));
            }

            GUILayout.EndVertical();
            GUI.DragWindow();
        }

        /// <summary>
        /// Must be started with StartCoroutine, since the yield below needs Unity to resume it on
        /// the next frame.
        /// </summary>
        IEnumerator RunChunkTypeRoutine(ChunkPointType type)
        {
            addingChunkPoint = true;
            chunkLabel = "Adding " + type;
            ComponentManager<ChunkManager>.Value.AddSpawnerToCurrentSpawners(type);
            // One frame for the spawn before the list is read again.
            yield return null;
            // The list now includes the point just spawned, and the refresh also sets
            // timeSinceRefresh back to zero.
            RefreshChunkPoints();
            addingChunkPoint = false;
            chunkLabel = type + " added";
        }

        /// <summary>
        /// The Bring button calls this to put the other player one unit above the local player.
        /// </summary>
        void MovePlayerToLocal(Network_Player playerToTp)
        {
            try
            {
                var player = ComponentManager<Network_Player>.Value;
                if (player == null)
                {
                    return;
                }

                if (playerToTp == null)
                {
                    return;
                }

                Debug.Log("Teleporting Player");
                // Vector3.up is (0,1,0), so a local player at (10,2,5) puts the other player at
                // (10,3,5).
                Vector3 playerPos = player.transform.position + Vector3.up;

                // Only a player whose controller is in water is switched to ground before the
                // move.
                if (playerToTp.PersonController.controllerType == ControllerType.Water)
                {
                    playerToTp.PersonController.SwitchControllerType(ControllerType.Ground);
                }

                playerToTp.transform.position = playerPos;
                // The transform and the controller's network position are both set to the same
                // point.
                playerToTp.PersonController.SetNetworkPosition(playerPos);
                Debug.Log("Teleport Player");
            }
            catch (Exception ex)
            {
                Debug.LogError("Error in TpOtherPlayerNearYou3: " + ex.ToString());
            }
        }


        /// <summary>
        /// Mirror of MovePlayerToLocal: the local player moves to one unit above the target player.
        /// </summary>
        void MoveLocalToPlayer(Network_Player targetPlayer)
        {
            try
            {
                var player = ComponentManager<Network_Player>.Value;
                if (player == null)
                {
                    return;
                }

                if (targetPlayer == null)
                {
                    return;
                }

                Debug.Log("Teleporting to Other Player");
                Vector3 playerPos = targetPlayer.transform.position + Vector3.up;

                if (player.PersonController.controllerType == ControllerType.Water)
                {
                    player.PersonController.SwitchControllerType(ControllerType.Ground);
                }

                player.transform.position = playerPos;
                player.PersonController.SetNetworkPosition(playerPos);
                Debug.Log("Teleported Other Player");
            }
            catch (Exception ex)
            {
                Debug.LogError("Error in TpOtherPlayerNearYou: " + ex.ToString());
            }
        }

        /// <summary>
        /// Moves the local player to the given point plus one unit up, so typing 0, 0, 0 lands at
        /// (0,1,0).
        /// </summary>
        void ApplyNetworkPosition(Vector3 playerPos)
        {
            try
            {
                var player = ComponentManager<Network_Player>.Value;
                if (player == null)
                {
                    return;
                }

                Debug.Log("Teleporting Player");

                playerPos = playerPos + Vector3.up;

                if (player.PersonController.controllerType == ControllerType.Water)
                {
                    player.PersonController.SwitchControllerType(ControllerType.Ground);
                }

                player.transform.position = playerPos;
                player.PersonController.SetNetworkPosition(playerPos);
                Debug.Log("Teleported Other Player");
            }
            catch (Exception ex)
            {
                Debug.LogError("Error in TpOtherPlayerNearYou2: " + ex.ToString());
            }
        }


        // Method to update chunk points
        void RefreshChunkPoints()
        {
            // Cleared first, so a missing manager or a null list leaves the list empty rather than
            // stale.
            chunkPoints.Clear();

            var chunkManager = ComponentManager<ChunkManager>.Value;
            if (chunkManager != null)
            {
                var chunkPointsList = chunkManager.GetAllChunkPointsList();
                if (chunkPointsList != null)
                {
                    foreach (var cp in chunkPointsList)
                    {
                        if (cp != null)
                        {
                            chunkPoints.Add(cp);
                        }
                    }
                }
            }

            if (chunkPointTypes == null)
            {
                // Enum.GetValues returns an untyped Array, which is copied once into the typed
                // array.
                var allTypes = Enum.GetValues(typeof(ChunkPointType));
                chunkPointTypes = new ChunkPointType[allTypes.Length];
                allTypes.CopyTo(chunkPointTypes, 0);
            }

            timeSinceRefresh = 0f;
        }
    }
}
