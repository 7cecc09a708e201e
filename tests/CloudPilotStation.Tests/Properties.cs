// Forms, environment variables and the settings folder are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
