// Stand-in for the protector's block processors (namespace eWn0Oqk3OuTagqo6ml), which can't be had.
// They hold no state, so completing one has nothing to do.
namespace eWn0Oqk3OuTagqo6ml
{
    internal class BlockProcessorA
    {
        internal void Complete()
        {
        }
    }

    internal class BlockProcessorB
    {
        internal void Complete()
        {
        }
    }

    internal class BlockProcessorC
    {
        internal void Complete()
        {
        }
    }

    internal class BlockProcessorD
    {
        internal void Complete()
        {
        }
    }
}
