// WinForms tests share one display and libgdiplus, which crash when used from parallel tests.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
