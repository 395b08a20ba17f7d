using Xunit;

// All tests share one root (bin/tests/root, from the oem.txt beside the programs): they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
