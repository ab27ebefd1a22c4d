// Stand-in for the protector's runtime string table (Memory.Patching.ProcessPatcher), which can't be had.
// It decodes nothing: every hidden string comes back empty.
namespace Memory.Patching
{
    internal static class ProcessPatcher
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id)
        {
            return string.Empty;
        }
    }
}
