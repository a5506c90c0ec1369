// The game tests share one game and its static engines: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
