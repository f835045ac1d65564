// Stand-in for the mod's hidden string table. Nothing is decoded: both methods return the same
// placeholder, which names the id alone (e.g. "#6018").
namespace StringDecoder
{
    public static class StringTable
    {
        public static string Decode(int id) => "#" + id;

        public static string AR7Nxi3snE(int id) => Decode(id);
    }
}
