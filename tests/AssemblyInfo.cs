// Some tests change the engine's shared platform table for a moment: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
