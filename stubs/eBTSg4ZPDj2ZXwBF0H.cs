// Stand-in for the protector's key checking runtime (namespace eBTSg4ZPDj2ZXwBF0H), which can't be had.
// KeyValidator refuses every block, so no licence key is ever accepted; BlockTransform changes nothing.
namespace eBTSg4ZPDj2ZXwBF0H
{
    internal class KeyValidator
    {
        internal bool Validate(byte[] block)
        {
            return false;
        }

        internal bool Verify(byte[] block)
        {
            return false;
        }
    }

    internal class BlockTransform
    {
        internal byte[] Transform(byte[] block)
        {
            return block;
        }
    }
}
