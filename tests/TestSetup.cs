using Xunit;

// The tests share one display and the forms of one process; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
