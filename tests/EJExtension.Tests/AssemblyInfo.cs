using Xunit;

// The extension keeps its state in singletons (handler, tree, bundle, running host), as in the
// real host process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
