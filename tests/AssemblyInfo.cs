using Xunit;

// Windows Forms under Mono is not safe to drive from several test threads at once: the tests run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
