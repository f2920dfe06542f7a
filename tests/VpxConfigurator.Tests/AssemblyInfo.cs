using Xunit;

// Tests use fixed ports and the one VP-X stand-in: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
