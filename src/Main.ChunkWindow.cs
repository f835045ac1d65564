/*
 * Draws an IMGUI window for inspecting and editing chunk points. It shows status rows for the
 * raft's chunk-point state, the closest chunk point and the day counter. Below these are a
 * scrolling list of chunk points whose spawned object is active, a grid of type buttons that each
 * start RunChunkTypeRoutine, and rows of add, teleport and clear buttons. It reads the shared
 * chunkPoints and chunkPointTypes fields that RefreshChunkPoints repopulates. It keeps scroll
 * positions, chunkLabel and the teleport text fields in fields so they persist between frames.
 * Actions that change the chunk manager run only when the manager exists and Raft_Network.IsHost
 * is true.
 */
using System;
using UnityEngine;

namespace RaftMod
{
    public partial class Main : MonoBehaviour
    {
        private void DrawChunkDebugWindow(int windowId)
        {
            // Grows by the frame delta once a frame, on the repaint (the window is drawn for every
            // GUI event), and its value is shown next to the list header.
            if (Event.current.type == EventType.Repaint)
                timeSinceRefresh += Time.deltaTime;
            GUILayout.BeginVertical();

            GUILayout.Label(StringDecoder.StringTable.Decode(6018), headerStyle);
            // The manager may be null here, so every action button below checks it before use,
            // together with the host flag.
            ChunkManager chunkManager = ComponentManager<ChunkManager>.Value;
            int day = WorldManager.DayCounter;
            // Both static values are read once per call, so every row in this pass shows the same
            // snapshot.
            bool insideChunkPoint = ChunkManager.RaftIsInsideChunkPoint;
            float closestChunkDistance = ChunkManager.RaftDistanceToClosestChunkPoint;

            GUILayout.BeginHorizontal(GUI.skin.box);
            GUILayout.Label(StringDecoder.StringTable.Decode(5992), GUILayout.Width(120f));
            Color previousColor = GUI.color;
            GUI.color = insideChunkPoint ? new Color(0.2f, 1f, 0.4f, 1f) : new Color(1f, 0.35f, 0.35f, 1f);
            GUILayout.Label(insideChunkPoint ? StringDecoder.StringTable.Decode(6012) : StringDecoder.StringTable.Decode(6006));
            GUI.color = previousColor;
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal(GUI.skin.box);
            GUILayout.Label(StringDecoder.StringTable.Decode(5924), GUILayout.Width(120f));
            // A negative distance is treated as "no closest point" and shown as a fixed label
            // instead of a formatted number.
            string closestText = (closestChunkDistance < 0f)
                ? StringDecoder.StringTable.Decode(5912)
                : string.Format(StringDecoder.StringTable.Decode(5892), closestChunkDistance);
            GUILayout.Label(closestText);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal(GUI.skin.box);
            GUILayout.Label(StringDecoder.StringTable.Decode(5970), GUILayout.Width(120f));
            GUILayout.Label(day.ToString());
            GUILayout.EndHorizontal();

            GUILayout.Space(6f);
            GUILayout.BeginHorizontal();
            GUILayout.Label(StringDecoder.StringTable.Decode(5980), headerStyle, GUILayout.ExpandWidth(true));
            // A fresh GUIStyle is built on every call to draw the small, right-aligned, muted
            // timer text.
            GUILayout.Label(string.Format(StringDecoder.StringTable.Decode(5938), timeSinceRefresh), new GUIStyle(GUI.skin.label)
            {
                fontSize = 9,
                alignment = TextAnchor.MiddleRight,
                normal = { textColor = new Color(0.5f, 0.5f, 0.6f, 1f) }
            }, GUILayout.Width(70f));
            if (GUILayout.Button(StringDecoder.StringTable.Decode(5962), buttonStyle, GUILayout.Width(60f)))
            {
                RefreshChunkPoints();
            }
            GUILayout.EndHorizontal();

            Network_Player player = ComponentManager<Network_Player>.Value;
            int shownCount = 0;

            // The scroll position is stored back into a field so the list keeps its place between
            // frames; the view is fixed at 160 pixels high.
            chunkScrollPosition = GUILayout.BeginScrollView(chunkScrollPosition, GUILayout.Height(160f));
            foreach (ChunkPoint point in chunkPoints)
            {
                if (point == null || !point.HasSpawnedObject || point.spawnedObject == null || !point.spawnedObject.gameObject.activeInHierarchy)
                    continue;

                shownCount++;

                string typeName = (point.rule != null) ? point.rule.ChunkPointType.ToString() : StringDecoder.StringTable.Decode(6054);
                string objectName = point.spawnedObject.gameObject.name;
                Vector3 pos = point.spawnedObject.transform.position;

                float distToPlayer;
                if (player != null)
                {
                    // Distance is horizontal only, using x and z and ignoring height. For a point
                    // at (10, 5, 0) and a player at (4, 0, 8), dx is 6 and dz is -8, giving 10.
                    Vector2 dist2D = new Vector2(pos.x - player.transform.position.x, pos.z - player.transform.position.z);
                    distToPlayer = dist2D.magnitude;
                }
                else
                {
                    distToPlayer = -1f;
                }

                GUILayout.BeginHorizontal(GUI.skin.box);
                // The spawned object's name is shown when it is non-empty; otherwise the rule's
                // type name or its fallback text is shown.
                GUILayout.Label(objectName.Length > 0 ? objectName : typeName, GUILayout.Width(145f));

                string distLabel = (distToPlayer >= 0f)
                    ? string.Format(StringDecoder.StringTable.Decode(6036), distToPlayer)
                    : StringDecoder.StringTable.Decode(6030);
                GUILayout.Label(distLabel, GUILayout.Width(45f));

                if (GUILayout.Button(StringDecoder.StringTable.Decode(6062), buttonStyle, GUILayout.Width(36f)))
                {
                    try
                    {
                        if (player != null)
                        {
                            // The target keeps the point's x and z but uses a fixed height of 30,
                            // whatever the point's own height is.
                            Vector3 targetPos = new Vector3(pos.x, 30f, pos.z);
                            // A player in water mode is switched to the ground controller
                            // before the position changes.
                            if (player.PersonController.controllerType == ControllerType.Water)
                            {
                                player.PersonController.SwitchControllerType(ControllerType.Ground);
                            }

                            // The new position is written to the transform and then also passed to
                            // SetNetworkPosition.
                            player.transform.position = targetPos;
                            player.PersonController.SetNetworkPosition(targetPos);

                            // The coordinate text fields are refreshed with the same format
                            // string, so they show where the player was sent.
                            xText = string.Format(StringDecoder.StringTable.Decode(4960), targetPos.x);
                            yText = string.Format(StringDecoder.StringTable.Decode(4960), targetPos.y);
                            zText = string.Format(StringDecoder.StringTable.Decode(4960), targetPos.z);
                        }
                    }
                    catch (Exception teleportEx)
                    {
                        // Any exception during the teleport is logged, and the window goes on
                        // drawing the remaining rows.
                        Debug.LogError(StringDecoder.StringTable.Decode(6070) + teleportEx.ToString());
                    }
                }
                GUILayout.EndHorizontal();
            }

            // The empty-state label is drawn inside the scroll view when the filter left no rows.
            if (shownCount == 0)
            {
                GUILayout.Label(StringDecoder.StringTable.Decode(6196));
            }
            GUILayout.EndScrollView();

            GUILayout.Space(6f);
            GUILayout.Label(StringDecoder.StringTable.Decode(6246), headerStyle);

            if (addingChunkPoint)
            {
                GUILayout.Label(StringDecoder.StringTable.Decode(6116) + chunkLabel, new GUIStyle(GUI.skin.label)
                {
                    normal = { textColor = new Color(0.9f, 0.8f, 0.2f, 1f) }
                });
            }
            else if (!string.IsNullOrEmpty(chunkLabel))
            {
                GUILayout.Label(StringDecoder.StringTable.Decode(6116) + chunkLabel, new GUIStyle(GUI.skin.label)
                {
                    fontSize = 9,
                    normal = { textColor = new Color(0.5f, 0.9f, 0.5f, 1f) }
                });
            }

            // The loop below reads chunkPointTypes.Length, so a refresh is requested first
            // whenever the array has not been filled yet.
            if (chunkPointTypes == null)
            {
                RefreshChunkPoints();
            }

            typeScrollPosition = GUILayout.BeginScrollView(typeScrollPosition, GUILayout.Height(120f));
            GUILayout.BeginHorizontal();
            // Buttons are laid out two per row: at i = 2, 4, … the current row is closed and a new
            // one begun. For example, five types give the rows [0,1], [2,3] and [4].
            for (int i = 0; i < chunkPointTypes.Length; i++)
            {
                ChunkPointType type = chunkPointTypes[i];
                if (i > 0 && i % 2 == 0)
                {
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal();
                }

                if (GUILayout.Button(type.ToString(), buttonStyle, GUILayout.Width(190f)))
                {
                    // The routine is started only on the host with a manager present; otherwise
                    // chunkLabel receives a message instead.
                    if (chunkManager != null && Raft_Network.IsHost)
                    {
                        StartCoroutine(RunChunkTypeRoutine(type));
                    }
                    else
                    {
                        chunkLabel = StringDecoder.StringTable.Decode(6140);
                    }
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.EndScrollView();

            GUILayout.Space(6f);
            GUILayout.Label(StringDecoder.StringTable.Decode(6170), headerStyle);

            GUILayout.BeginHorizontal();
            if (GUILayout.Button(StringDecoder.StringTable.Decode(6124), buttonStyle))
            {
                if (chunkManager != null && Raft_Network.IsHost)
                {
                    // A Deathbox spawner is added through the manager; the list is not refreshed
                    // here.
                    chunkManager.AddSpawnerToCurrentSpawners(ChunkPointType.Deathbox);
                }
            }

            if (GUILayout.Button(StringDecoder.StringTable.Decode(6274), buttonStyle))
            {
                try
                {
                    Network_Player localPlayer = ComponentManager<Network_Player>.Value;
                    // This is a linear search for the minimum horizontal distance, starting from
                    // float.MaxValue so that the first qualifying point always wins.
                    float closestDistance = float.MaxValue;
                    ChunkPoint closestSpawner = null;

                    foreach (ChunkPoint candidate in chunkPoints)
                    {
                        if (candidate == null || !candidate.HasSpawnedObject || candidate.spawnedObject == null || !candidate.spawnedObject.gameObject.activeInHierarchy)
                            continue;

                        Vector3 spawnerPos = candidate.spawnedObject.transform.position;
                        Vector2 diff = new Vector2(spawnerPos.x - localPlayer.transform.position.x, spawnerPos.z - localPlayer.transform.position.z);
                        float distance = diff.magnitude;

                        if (distance < closestDistance)
                        {
                            closestDistance = distance;
                            closestSpawner = candidate;
                        }
                    }

                    // If no qualifying point was found, closestSpawner stays null and nothing
                    // moves.
                    if (closestSpawner != null && localPlayer != null)
                    {
                        // The same teleport steps as in the list rows are used, at a height of 30.
                        // Here, though, yText is set to a fixed string rather than the formatted
                        // height.
                        Vector3 targetPos = new Vector3(closestSpawner.spawnedObject.transform.position.x, 30f, closestSpawner.spawnedObject.transform.position.z);
                        if (localPlayer.PersonController.controllerType == ControllerType.Water)
                        {
                            localPlayer.PersonController.SwitchControllerType(ControllerType.Ground);
                        }

                        localPlayer.transform.position = targetPos;
                        localPlayer.PersonController.SetNetworkPosition(targetPos);

                        xText = string.Format(StringDecoder.StringTable.Decode(4960), targetPos.x);
                        yText = StringDecoder.StringTable.Decode(6292);
                        zText = string.Format(StringDecoder.StringTable.Decode(4960), targetPos.z);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(StringDecoder.StringTable.Decode(6304) + ex.ToString());
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            if (GUILayout.Button(StringDecoder.StringTable.Decode(6364), buttonStyle))
            {
                if (chunkManager != null && Raft_Network.IsHost)
                {
                    // Modded chunk points are cleared, and then the cached list is rebuilt so the
                    // rows above stop showing removed points. The Deathbox and clear-all buttons
                    // follow the same pattern.
                    chunkManager.ClearChunkPoints(ChunkPointType.Modded, 0u);
                    RefreshChunkPoints();
                }
            }

            if (GUILayout.Button(StringDecoder.StringTable.Decode(6396), buttonStyle))
            {
                if (chunkManager != null && Raft_Network.IsHost)
                {
                    chunkManager.ClearChunkPoints(ChunkPointType.Deathbox, 0u);
                    RefreshChunkPoints();
                }
            }

            if (GUILayout.Button(StringDecoder.StringTable.Decode(6380), buttonStyle))
            {
                if (chunkManager != null && Raft_Network.IsHost)
                {
                    // This removes every chunk point regardless of type, and then refreshes the
                    // cache in the same way.
                    chunkManager.ClearAllChunkPoints();
                    RefreshChunkPoints();
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.EndVertical();
            // DragWindow is called last, after all controls, so clicks on the buttons are handled
            // before dragging.
            GUI.DragWindow();
        }
    }
}
