// Stand-in for the maker's tool library: the per-seat Model field name.
namespace ZalmeNo.Tools
{
    public static class CommonUtils
    {
        public static string Field(int index, string name) => $"P{index}{name}";
    }
}
