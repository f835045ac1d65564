/*
 * Checks the player buttons of Main with one other player: "Bring" and "Go to" put one player 1
 * unit above the other, sync that spot as the network position and switch to ground control, and
 * "Go" moves the local player to three typed coordinates, 1 unit higher.
 */
using UnityEngine;
using Xunit;

namespace RaftMod.Tests
{
    public class PlayersWindowTests
    {
        readonly World world = new World();
        /// <summary>
        /// Initialised after world, so World's constructor, which deactivates earlier players, does
        /// not catch this one.
        /// </summary>
        readonly Network_Player other = new GameObject("Other").AddComponent<Network_Player>();

        public PlayersWindowTests()
        {
            world.Local.transform.position = new Vector3(1f, 2f, 3f);
            other.transform.position = new Vector3(40f, 5f, -25f);
            other.PersonController.SwitchControllerType(ControllerType.Water);
        }

        [Fact]
        public void BringMovesTheOtherPlayerAboveYou()
        {
            world.Frame("Bring");

            Assert.Equal(new Vector3(1f, 3f, 3f), other.transform.position);
            Assert.Equal(new Vector3(1f, 3f, 3f), other.PersonController.networkPosition);
            Assert.Equal(ControllerType.Ground, other.PersonController.controllerType);
        }

        [Fact]
        public void GoToMovesYouAboveTheOtherPlayer()
        {
            world.Frame("Go to");

            Assert.Equal(new Vector3(40f, 6f, -25f), world.Local.transform.position);
            Assert.Equal(new Vector3(40f, 6f, -25f), world.Local.PersonController.networkPosition);
            Assert.Equal(ControllerType.Ground, world.Local.PersonController.controllerType);
        }

        [Fact]
        public void GoTakesYouAboveTheTypedCoordinates()
        {
            // Text fields count in draw order, so fields 1 to 3 take x, y and z; 6.5 lands at 7.5.
            GUI.Type(1, 5f.ToString());
            GUI.Type(2, 6.5f.ToString());
            GUI.Type(3, (-7f).ToString());
            world.Frame("Go");

            Assert.Equal(new Vector3(5f, 7.5f, -7f), world.Local.transform.position);
            Assert.Equal(new Vector3(5f, 7.5f, -7f), world.Local.PersonController.networkPosition);
        }

        [Fact]
        public void GoMovesNothingWhenAFieldIsNoNumber()
        {
            GUI.Type(1, "5");
            // Not a number, so nothing moves and the controller stays Water.
            GUI.Type(2, "high");
            GUI.Type(3, "5");
            world.Frame("Go");

            Assert.Equal(new Vector3(1f, 2f, 3f), world.Local.transform.position);
            Assert.Equal(ControllerType.Water, world.Local.PersonController.controllerType);
        }
    }
}
