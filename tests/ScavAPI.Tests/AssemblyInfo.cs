// libgdiplus/pango under Mono are not thread-safe: WinForms tests must not run in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
