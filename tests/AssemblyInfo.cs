using Xunit;

// The parts share static state (LorrazoGlobal, DataProvider.fsql, WebApiClient): run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
