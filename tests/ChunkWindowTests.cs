/*
 * Drives Main through World frames and checks what the stub GUI records: the status lines and the
 * refreshed list of active points, the teleports of the local player, and which type and clear
 * buttons change the chunk manager's points on the host and none of them off it. Each test builds
 * a fresh World, adds points at set positions, clicks one button by its caption (or the n-th of
 * that caption), then reads the manager's list or the next frame's text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace RaftMod.Tests
{
    public class ChunkWindowTests
    {
        /// <summary>
        /// The types of the manager's points in insertion order, so Assert.Equal on it checks order
        /// as well as content.
        /// </summary>
        static ChunkPointType[] Types(World world) => world.Chunks.GetAllChunkPointsList().Select(p => p.rule.ChunkPointType).ToArray();

        [Fact]
        public void StatusAndRefreshedListOfActivePoints()
        {
            var world = new World();
            // These statics outlive the test, since World does not reset them.
            ChunkManager.RaftIsInsideChunkPoint = true;
            WorldManager.DayCounter = 7;
            world.AddPoint(ChunkPointType.Island, 3f, 0f, 4f);
            // Deactivated, so the refreshed list checked in the second frame must leave the Wreck
            // out while the Island stays.
            world.AddPoint(ChunkPointType.Wreck, 1f, 0f, 1f).spawnedObject.SetActive(false);

            var drawn = world.Frame();
            Assert.Contains("#6012", drawn);
            Assert.Contains("7", drawn);
            Assert.Contains("#6196", drawn);

            // The click counts only in this frame, because GUI.EndFrame drops it afterwards.
            drawn = world.Frame("#5962");
            Assert.Contains("Island", drawn);
            Assert.DoesNotContain("Wreck", drawn);
            Assert.DoesNotContain("#6196", drawn);
        }

        [Fact]
        public void ListedTeleportLandsAtHeight30OnGround()
        {
            var world = new World();
            world.AddPoint(ChunkPointType.Island, 10f, 0f, 10f);
            world.AddPoint(ChunkPointType.Wreck, 50f, -5f, -20f);
            world.Frame();

            // Clicks the second "#6062" button, the Wreck at (50, -5, -20): x and z are kept and y
            // comes out 30 whatever the point's own height, with the controller switched from
            // Water to Ground.
            world.Frame("#6062", 2);

            Assert.Equal(new Vector3(50f, 30f, -20f), world.Local.transform.position);
            Assert.Equal(new Vector3(50f, 30f, -20f), world.Local.PersonController.networkPosition);
            Assert.Equal(ControllerType.Ground, world.Local.PersonController.controllerType);
        }

        [Fact]
        public void NearestTeleportMeasuresXAndZAndSkipsInactivePoints()
        {
            var world = new World();
            // In x and z the Island is 30 away and the Wreck sqrt(50), about 7.1, though it sits
            // 500 up; the Modded point is nearer still, about 1.4, but inactive. Landing at (5,
            // 30, 5) therefore shows that height is ignored and inactive points are skipped.
            world.AddPoint(ChunkPointType.Island, 30f, 0f, 0f);
            world.AddPoint(ChunkPointType.Wreck, 5f, 500f, 5f);
            world.AddPoint(ChunkPointType.Modded, 1f, 0f, 1f).spawnedObject.SetActive(false);
            world.Frame();

            world.Frame("#6274");

            Assert.Equal(new Vector3(5f, 30f, 5f), world.Local.transform.position);
            Assert.Equal(ControllerType.Ground, world.Local.PersonController.controllerType);
        }

        [Fact]
        public void TypeButtonOnHostAddsPointAndListShowsIt()
        {
            var world = new World();
            // The button's caption is the bare type name; the next frame lists the new point and a
            // status text of placeholder, type and " added".
            world.Frame("Wreck");

            Assert.Equal(new[] { ChunkPointType.Wreck }, Types(world));
            var drawn = world.Frame();
            Assert.Contains("Wreck", drawn);
            Assert.Contains("#6116Wreck added", drawn);
        }

        [Fact]
        public void AddDeathboxOnHost()
        {
            var world = new World();
            world.Frame("#6124");

            Assert.Equal(new[] { ChunkPointType.Deathbox }, Types(world));
        }

        [Theory]
        [InlineData("#6364", new[] { ChunkPointType.Island, ChunkPointType.Deathbox })]
        [InlineData("#6396", new[] { ChunkPointType.Island, ChunkPointType.Modded })]
        [InlineData("#6380", new ChunkPointType[0])]
        public void ClearsOnHostThenRefresh(string button, ChunkPointType[] left)
        {
            var world = new World();
            world.AddPoint(ChunkPointType.Island, 1f, 0f, 1f);
            world.AddPoint(ChunkPointType.Modded, 2f, 0f, 2f);
            world.AddPoint(ChunkPointType.Deathbox, 3f, 0f, 3f);
            world.Frame();

            world.Frame(button);

            Assert.Equal(left, Types(world));
            // Only the type names are kept, so other labels don't disturb the comparison, which
            // also checks the listed order.
            var listed = world.Frame().Where(text => text == "Island" || text == "Modded" || text == "Deathbox");
            Assert.Equal(left.Select(type => type.ToString()), listed);
        }

        [Fact]
        public void OffHostNoButtonChangesThePoints()
        {
            var world = new World(host: false);
            world.AddPoint(ChunkPointType.Modded, 2f, 0f, 2f);
            world.AddPoint(ChunkPointType.Deathbox, 3f, 0f, 3f);
            world.Frame();

            // One click per frame, with no refresh between them; none may change the list.
            foreach (string button in new[] { "Wreck", "#6124", "#6364", "#6396", "#6380" })
            {
                world.Frame(button);
            }

            Assert.Equal(new[] { ChunkPointType.Modded, ChunkPointType.Deathbox }, Types(world));
            Assert.Contains("#6116#6140", world.Frame());
        }
    }
}
