using Xunit;

// The tests share the agent's content root, its registry key and SELLALIX__ENVIRONMENT.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
