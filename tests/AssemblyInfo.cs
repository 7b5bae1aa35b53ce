// The host's globals are static, as in the point of sale: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

