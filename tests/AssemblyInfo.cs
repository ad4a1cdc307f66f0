// The game is static-heavy: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
