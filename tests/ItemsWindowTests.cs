using System.Collections.Generic;
using Xunit;

namespace RaftMod.Tests
{
    // Under the placeholder string table each keyword is its placeholder, so an item whose name
    // holds "#12486" matches that keyword.
    public class ItemsWindowTests
    {
        readonly World world = new World();

        public ItemsWindowTests()
        {
            ItemManager.GetAllItems().Clear();
        }

        string CategoryShown(Item_Base item)
        {
            ItemManager.GetAllItems().Add(item);
            List<string> drawn = world.Frame();
            return drawn[drawn.IndexOf(item.UniqueName) + 1];
        }

        [Fact]
        public void WindowShowsEachItemWithItsCategory()
        {
            ItemManager.GetAllItems().Add(new Item_Base { UniqueName = "Note" });
            ItemManager.GetAllItems().Add(new Item_Base { UniqueName = "Rope", settings_Inventory = new InventorySettings() });

            List<string> drawn = world.Frame();

            Assert.Equal(new[] { "Note", "#11014", "Rope", "#10884" }, drawn.GetRange(drawn.IndexOf("Note"), 4));
        }

        [Theory]
        // Buildable with prefabs wins over consumable and equipment; the first list before the second.
        [InlineData("#11758#12486", true, true, true, false, "#10992")]
        [InlineData("x", true, false, false, false, "#10972")]
        // Buildable without prefabs falls through.
        [InlineData("#11988", false, true, false, false, "#10960")]
        // A consumable that matches no consumable keyword falls on to equipment, misc, storable.
        [InlineData("#11498#12968", null, true, true, false, "#10920")]
        [InlineData("#12222", null, true, false, false, "#10884")]
        [InlineData("x", null, true, false, true, "#10884")]
        // An equipment item always ends in its own branch.
        [InlineData("#12740", null, false, true, false, "#10906")]
        [InlineData("#12222", null, false, true, true, "#10938")]
        public void Rules(string name, bool? prefabs, bool consumable, bool equipment, bool inventory, string category)
        {
            var item = new Item_Base
            {
                UniqueName = name,
                settings_buildable = prefabs == null ? null : new BuildableSettings { HasBuildablePrefabs = prefabs.Value },
                settings_consumeable = consumable ? new ConsumeableSettings() : null,
                settings_equipment = equipment ? new EquipmentSettings() : null,
                settings_Inventory = inventory ? new InventorySettings() : null,
            };

            Assert.Equal(category, CategoryShown(item));
        }
    }
}
