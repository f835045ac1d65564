/*
 * Sorts a game item into a category label by checking its settings objects in a fixed order and,
 * within each branch, searching its lower-cased unique name for keywords. Every keyword and every
 * returned label comes from StringDecoder.StringTable, looked up by an integer index that is
 * computed inline. The checks run in this order: buildable items with prefabs, then consumables,
 * then equipment, then a keyword list applied to whatever is left, then inventory items, then a
 * default label. The first match in that order decides the result, so reordering the branches or
 * the keyword arrays changes how items are classified.
 */
using System;
using System.Linq;
using UnityEngine;

namespace RaftMod
{
    /// Main class of your Mod
    public partial class Main : MonoBehaviour
    {
        /// <summary>
        /// Returns a category label and never returns from inside a loop except on a match. Keyword
        /// matching is a case-insensitive substring test, so one keyword can match many item names.
        /// For example, if a keyword were "Bar", the lowered name "foo_bar" would contain "bar" and
        /// match.
        /// </summary>
        private string ClassifyItemCategory(Item_Base item)
        {
            // A null item gets its own label right away, before any settings or name access, so
            // callers can pass unchecked items.
            if (item == null)
            {
                return StringDecoder.StringTable.AR7Nxi3snE(-1776535105 ^ -1776545095);
            }

            // All six keyword arrays are rebuilt on every call and are only read below. The
            // unchecked context lets the index arithmetic (shifts, sums, negations) wrap instead
            // of failing on overflow.
            string[] miscKeywords = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(-545230239 ^ -545235489),
                StringDecoder.StringTable.AR7Nxi3snE(-(1672440370) ^ -1672431102),
                StringDecoder.StringTable.AR7Nxi3snE(480656146 - 1967568473 ^ -1486902425),
                StringDecoder.StringTable.AR7Nxi3snE(1007707057 ^ 1007701085),
                StringDecoder.StringTable.AR7Nxi3snE(-208588743 ^ -208592945),
                StringDecoder.StringTable.AR7Nxi3snE(-561360576 ^ -561356476),
                StringDecoder.StringTable.AR7Nxi3snE(-(-612237304) ^ 612224992),
                StringDecoder.StringTable.AR7Nxi3snE(-(-612237304) ^ 612224990),
                StringDecoder.StringTable.AR7Nxi3snE(-368373105 + -196293263 ^ -564670412),
                StringDecoder.StringTable.AR7Nxi3snE(1012191925 + 1895385267 ^ -1387386068),
                StringDecoder.StringTable.AR7Nxi3snE(1535561554 << 4 ^ -1200831120),
                StringDecoder.StringTable.AR7Nxi3snE(-1294447782 ^ -1294435578),
                StringDecoder.StringTable.AR7Nxi3snE(-(-209290359) ^ 209302559),
                StringDecoder.StringTable.AR7Nxi3snE(89538063 ^ 89525883),
                StringDecoder.StringTable.AR7Nxi3snE(1326549142 >> 3 ^ 165806482),
                StringDecoder.StringTable.AR7Nxi3snE(-397033369 ^ -397020949),
                StringDecoder.StringTable.AR7Nxi3snE(-1048319395 ^ -1048323385),
                StringDecoder.StringTable.AR7Nxi3snE(-562642763 ^ -562630637),
                StringDecoder.StringTable.AR7Nxi3snE(-1026808702 ^ -1026812874)
            });

            // This array is searched only when the item has consumable settings and is not already
            // caught as a buildable with prefabs.
            string[] consumableKeywords = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(783718433 ^ 783726325),
                StringDecoder.StringTable.AR7Nxi3snE(-(1672440370) ^ -1672430832),
                StringDecoder.StringTable.AR7Nxi3snE(1001145664 << 5 ^ 1971881710),
                StringDecoder.StringTable.AR7Nxi3snE(1353571813 << 1 ^ -1587833552),
                StringDecoder.StringTable.AR7Nxi3snE(1744944332 ^ 1744933834),
                StringDecoder.StringTable.AR7Nxi3snE(-2145761190 ^ -2145753272),
                StringDecoder.StringTable.AR7Nxi3snE(473336225 ^ 473343679),
                StringDecoder.StringTable.AR7Nxi3snE(-140286855 ^ -140293291),
                StringDecoder.StringTable.AR7Nxi3snE(-(978920868) ^ -978915188),
                StringDecoder.StringTable.AR7Nxi3snE(1656756462 - -2082958917 ^ -555243511),
                StringDecoder.StringTable.AR7Nxi3snE(2004398496 << 1 ^ -286176252),
                StringDecoder.StringTable.AR7Nxi3snE(1768264445 ^ 1768275369),
                StringDecoder.StringTable.AR7Nxi3snE(-768308957 ^ -768301495),
                StringDecoder.StringTable.AR7Nxi3snE(-66539262 ^ 1427414102 ^ -1457782228),
                StringDecoder.StringTable.AR7Nxi3snE(~-1298651890 ^ 1298658683),
                StringDecoder.StringTable.AR7Nxi3snE(1824668661 ^ 1824658531),
                StringDecoder.StringTable.AR7Nxi3snE(-1275284616 ^ -1275290404),
                StringDecoder.StringTable.AR7Nxi3snE(370583937 >> 5 ^ 11574012)
            });

            // Searched second among the equipment lists, so a name matching both the first and
            // second lists gets the first list's label.
            string[] equipmentKeywordsSecond = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(-545230239 ^ -545242203),
                StringDecoder.StringTable.AR7Nxi3snE(-(908685835) ^ -908673989),
                StringDecoder.StringTable.AR7Nxi3snE(-1155938238 ^ -1155925608),
                StringDecoder.StringTable.AR7Nxi3snE(1656756462 - -2082958917 ^ -555239719),
                StringDecoder.StringTable.AR7Nxi3snE(-2145761190 ^ -2145748562),
                StringDecoder.StringTable.AR7Nxi3snE(1744944332 ^ 1744932554),
                StringDecoder.StringTable.AR7Nxi3snE(1007707057 ^ 1007702433),
                StringDecoder.StringTable.AR7Nxi3snE(138901075 ^ 138888305),
                StringDecoder.StringTable.AR7Nxi3snE(-1294447782 ^ -1294435990),
                StringDecoder.StringTable.AR7Nxi3snE(-1534570248 ^ -1534565704),
                StringDecoder.StringTable.AR7Nxi3snE(2018827671 ^ 2018832327),
                StringDecoder.StringTable.AR7Nxi3snE(-1223848663 ^ -1223835785),
                StringDecoder.StringTable.AR7Nxi3snE(-368373105 + -196293263 ^ -564669844),
                StringDecoder.StringTable.AR7Nxi3snE(1326549142 >> 3 ^ 165806958),
                StringDecoder.StringTable.AR7Nxi3snE(-1808720510 << 4 ^ 1125247664)
            });

            // Searched first for equipment items. Its label takes precedence over the other two
            // equipment lists.
            string[] equipmentKeywordsFirst = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(2049378789 ^ 2049391437),
                StringDecoder.StringTable.AR7Nxi3snE(~-48656701 ^ 48644996),
                StringDecoder.StringTable.AR7Nxi3snE(-208588743 ^ -208600321),
                StringDecoder.StringTable.AR7Nxi3snE(-(1672440370) ^ -1672435938),
                StringDecoder.StringTable.AR7Nxi3snE(20840115 ^ 20827245),
                StringDecoder.StringTable.AR7Nxi3snE(1007707057 ^ 1007702365),
                StringDecoder.StringTable.AR7Nxi3snE(-(908685835) ^ -908673277),
                StringDecoder.StringTable.AR7Nxi3snE(~-608986892 ^ 608982029),
                StringDecoder.StringTable.AR7Nxi3snE(1766862671 ^ 1766857821),
                StringDecoder.StringTable.AR7Nxi3snE(1316204514 ^ 1316199626),
                StringDecoder.StringTable.AR7Nxi3snE(-427292621 << 6 ^ -1576910854),
                StringDecoder.StringTable.AR7Nxi3snE(-882766979 ^ -882755531)
            });

            // Searched last among the equipment lists, and only when neither earlier equipment
            // list matched.
            string[] equipmentKeywordsThird = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(-781912763 ^ -781919825),
                StringDecoder.StringTable.AR7Nxi3snE(1221552483 - -2076751949 ^ -996668086),
                StringDecoder.StringTable.AR7Nxi3snE(1385987253 ^ 1385976253),
                StringDecoder.StringTable.AR7Nxi3snE(-(915955313) ^ -915960677),
                StringDecoder.StringTable.AR7Nxi3snE(-1425257610 << 2 ^ -1406074628),
                StringDecoder.StringTable.AR7Nxi3snE(1326549142 >> 3 ^ 165813286),
                StringDecoder.StringTable.AR7Nxi3snE(1744944332 ^ 1744933260),
                StringDecoder.StringTable.AR7Nxi3snE(1439928067 ^ 1439933015),
                StringDecoder.StringTable.AR7Nxi3snE(-607624345 - -1960403146 ^ 1352788305),
                StringDecoder.StringTable.AR7Nxi3snE(-1425257610 << 2 ^ -1406074708),
                StringDecoder.StringTable.AR7Nxi3snE(-(-612237304) ^ 612225670),
                StringDecoder.StringTable.AR7Nxi3snE(1051625826 ^ 1051632882),
                StringDecoder.StringTable.AR7Nxi3snE(128226992 - 952186822 ^ -823954612),
                StringDecoder.StringTable.AR7Nxi3snE(780288052 ^ 780299660),
                StringDecoder.StringTable.AR7Nxi3snE(1405257892 + -1830783554 ^ -425536604),
                StringDecoder.StringTable.AR7Nxi3snE(2002529663 ^ 2002518183)
            });

            // Tried only after buildableKeywordsFirst finds no match, so it acts as a
            // second-priority buildable label.
            string[] buildableKeywordsSecond = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(-1776535105 ^ -1776544687),
                StringDecoder.StringTable.AR7Nxi3snE(1316204514 ^ 1316192792),
                StringDecoder.StringTable.AR7Nxi3snE(1768264445 ^ 1768275189),
                StringDecoder.StringTable.AR7Nxi3snE(546937212 ^ 546944860),
                StringDecoder.StringTable.AR7Nxi3snE(-358941582 ^ -358952382),
                StringDecoder.StringTable.AR7Nxi3snE(-1796545565 - 290646286 ^ -2087201559),
                StringDecoder.StringTable.AR7Nxi3snE(138901075 ^ 138893339),
                StringDecoder.StringTable.AR7Nxi3snE(1766862671 ^ 1766850839),
                StringDecoder.StringTable.AR7Nxi3snE(1535561554 << 4 ^ -1200825530),
                StringDecoder.StringTable.AR7Nxi3snE(780288052 ^ 780299846),
                StringDecoder.StringTable.AR7Nxi3snE(-2145761190 ^ -2145753384),
                StringDecoder.StringTable.AR7Nxi3snE(-(908685835) ^ -908680345),
                StringDecoder.StringTable.AR7Nxi3snE(1045147660 << 1 ^ 2090290874),
                StringDecoder.StringTable.AR7Nxi3snE(1847798788 ^ 1847788210),
                StringDecoder.StringTable.AR7Nxi3snE(-768308957 ^ -768301077)
            });

            // Checked first for buildable items. A match here wins even if the name would also
            // match the second buildable list or any later branch.
            string[] buildableKeywordsFirst = unchecked(new string[]
            {
                StringDecoder.StringTable.AR7Nxi3snE(-562617501 ^ -562621531),
                StringDecoder.StringTable.AR7Nxi3snE(-976798088 ^ -976810324),
                StringDecoder.StringTable.AR7Nxi3snE(1847798788 ^ 1847794918),
                StringDecoder.StringTable.AR7Nxi3snE(1341628531 ^ 1341624479),
                StringDecoder.StringTable.AR7Nxi3snE(-562617501 ^ -562621543),
                StringDecoder.StringTable.AR7Nxi3snE(2086198946 ^ 2086203300),
                StringDecoder.StringTable.AR7Nxi3snE(2004398496 << 1 ^ -286174636),
                StringDecoder.StringTable.AR7Nxi3snE(984026205 ^ 984038769),
                StringDecoder.StringTable.AR7Nxi3snE(473336225 ^ 473348253),
                StringDecoder.StringTable.AR7Nxi3snE(1051625826 ^ 1051637810),
                StringDecoder.StringTable.AR7Nxi3snE(-875122924 ^ -875134358),
                StringDecoder.StringTable.AR7Nxi3snE(1385987253 ^ 1385975275),
                StringDecoder.StringTable.AR7Nxi3snE(730887307 ^ 730875363),
                StringDecoder.StringTable.AR7Nxi3snE(833359664 << 2 ^ -961540682),
                StringDecoder.StringTable.AR7Nxi3snE(-1223848663 ^ -1223836499),
                StringDecoder.StringTable.AR7Nxi3snE(1239421008 ^ 1239425476),
                StringDecoder.StringTable.AR7Nxi3snE(-555787523 ^ -555783331),
                StringDecoder.StringTable.AR7Nxi3snE(1592684983 ^ 1592672283),
                StringDecoder.StringTable.AR7Nxi3snE(207176122 ^ 207187980)
            });

            // UniqueName must be non-null, because ToLower on null throws a
            // NullReferenceException. The name is lowered once here, while each keyword is lowered
            // at comparison time, so keywords may be stored in any case.
            string lowerName = item.UniqueName.ToLower();

            // Both conditions are required. An item with buildable settings but no buildable
            // prefabs skips this branch and falls through to the consumable, equipment and later
            // checks.
            if (item.settings_buildable != null && item.settings_buildable.HasBuildablePrefabs)
            {
                // Iterates in array order and returns on the first keyword contained in the name.
                foreach (string keyword in buildableKeywordsFirst)
                {
                    if (lowerName.Contains(keyword.ToLower()))
                    {
                        return StringDecoder.StringTable.AR7Nxi3snE(-375537147 ^ -375527179);
                    }
                }
                // Reached only when no keyword in the first buildable list matched.
                foreach (string keyword in buildableKeywordsSecond)
                {
                    if (lowerName.Contains(keyword.ToLower()))
                    {
                        return StringDecoder.StringTable.AR7Nxi3snE(86700941 ^ 86694225);
                    }
                }
                // Every buildable item with prefabs returns from this branch, so later checks
                // never see it. This is the fallback buildable label when neither keyword list
                // matched.
                return StringDecoder.StringTable.AR7Nxi3snE(unchecked(1221552483 - -2076751949) ^ -996668564);
            }

            // This branch has no fallback return. A consumable whose name matches no keyword
            // continues on to the equipment, remaining-keyword and inventory checks.
            if (item.settings_consumeable != null)
            {
                // The same case-insensitive substring test as the buildable loops, with its own
                // label on a match.
                foreach (string keyword in consumableKeywords)
                {
                    if (lowerName.Contains(keyword.ToLower()))
                    {
                        return StringDecoder.StringTable.AR7Nxi3snE(-85840362 ^ -85850938);
                    }
                }
            }

            // Once an item has equipment settings, this branch always returns. The keyword list
            // below and the inventory check are then never reached for it.
            if (item.settings_equipment != null)
            {
                // The three equipment lists are tried in sequence, each with a distinct label, and
                // the first hit ends the method.
                foreach (string keyword in equipmentKeywordsFirst)
                {
                    if (lowerName.Contains(keyword.ToLower()))
                    {
                        return StringDecoder.StringTable.AR7Nxi3snE(1239421008 ^ 1239431928);
                    }
                }
                // Checked only when no keyword in equipmentKeywordsFirst is contained in the name.
                foreach (string keyword in equipmentKeywordsSecond)
                {
                    if (lowerName.Contains(keyword.ToLower()))
                    {
                        return StringDecoder.StringTable.AR7Nxi3snE(2002529663 ^ 2002520037);
                    }
                }
                // The last keyword pass for equipment, run only after the first two lists both
                // miss.
                foreach (string keyword in equipmentKeywordsThird)
                {
                    if (lowerName.Contains(keyword.ToLower()))
                    {
                        return StringDecoder.StringTable.AR7Nxi3snE(612237304 ^ 612226370);
                    }
                }
                // Default label for equipment items whose names match none of the three lists.
                return StringDecoder.StringTable.AR7Nxi3snE(1385987253 ^ 1385977359);
            }

            // Reached by items with no equipment settings that were not returned as buildables:
            // consumables with no keyword hit and items with no special settings. This list is
            // checked before the inventory settings, so its label takes priority over the
            // inventory label.
            foreach (string keyword in miscKeywords)
            {
                if (lowerName.Contains(keyword.ToLower()))
                {
                    return StringDecoder.StringTable.AR7Nxi3snE(-208588743 ^ -208594243);
                }
            }

            // Items with inventory settings but no earlier match get this label. The check uses
            // only the non-null test, not the name.
            if (item.settings_Inventory != null)
            {
                return StringDecoder.StringTable.AR7Nxi3snE(-1673165355 ^ -1673154735);
            }

            // Final default for items that matched no branch and have no inventory settings.
            return StringDecoder.StringTable.AR7Nxi3snE(86700941 ^ 86694027);
        }
    }
}
