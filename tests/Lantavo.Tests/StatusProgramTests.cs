using CommunityToolkit.Mvvm.Messaging;
using De.Lantavo.DorrelorStatus;
using Xunit;

namespace Lantavo.Tests;

/// <summary>
/// The Status Manager through MainViewModel and DorrelorPrinterManager, against the snmpd
/// that .ci/run starts on 127.0.0.1 with stubs/PrinterAgent/snmpd.conf.
/// </summary>
public class StatusProgramTests
{
	private static DorrelorPrinterManager CreateManager()
	{
		var manager = new DorrelorPrinterManager();
		manager.CurrentSettings.DiscoveryAddress = "127.0.0.1";
		return manager;
	}

	[Fact]
	public async Task Refresh_DiscoversAndValidatesPrinterWithProgress()
	{
		var viewModel = new MainViewModel(CreateManager());
		var progress = new List<string>();
		// Each change of either flag is recorded with its new value; the lock guards against
		// events raised on other threads.
		viewModel.PropertyChanged += (sender, e) =>
		{
			if (e.PropertyName is "IsDiscovering" or "IsValidating")
			{
				lock (progress) progress.Add(e.PropertyName + "=" + (e.PropertyName == "IsDiscovering" ? viewModel.IsDiscovering : viewModel.IsValidating));
			}
		};
		try
		{
			await viewModel.RefreshDorrelorPrinters();

			DorrelorPrinter printer = Assert.Single(viewModel.DorrelorPrinters);
			Assert.Equal("127.0.0.1", printer.IPAddress);
			Assert.Equal("DORRELOR-Test", printer.Name);
			// The order shows that discovery completes before validation starts.
			Assert.Equal(new[] { "IsDiscovering=True", "IsDiscovering=False", "IsValidating=True", "IsValidating=False" }, progress);
		}
		finally { viewModel.Cleanup(); }
	}

	[Fact]
	public void Discovery_DropsDefinedAddressWhereNoAgentAnswers()
	{
		DorrelorPrinterManager manager = CreateManager();
		manager.CurrentSettings.UserDefinedPrinters.Add("127.0.0.2");

		DorrelorPrinter printer = Assert.Single(manager.DiscoverPrinters());
		Assert.Equal("127.0.0.1", printer.IPAddress);
	}

	[Fact]
	public async Task PrinterDetailCommand_ReadsDetailsOfChosenPrinter()
	{
		var viewModel = new MainViewModel(CreateManager());
		try
		{
			await viewModel.RefreshDorrelorPrinters();
			DorrelorPrinter printer = Assert.Single(viewModel.DorrelorPrinters);

			// The details are asserted right after Execute returns.
			viewModel.GetPrinterDetailCommand.Execute(printer);

			Assert.Same(printer, viewModel.SelectedDorrelorPrinter);
			Assert.Equal("TEST-0001", printer.SerialNumber);
			Assert.Equal("Test room", printer.Location);
			Assert.Equal(12345L, printer.TotalRun);
			Assert.Equal(75L, printer.TonerLevel);
		}
		finally { viewModel.Cleanup(); }
	}

	[Fact]
	public void PrinterDetailCommand_KeepsSelectionWhenPrinterDoesNotAnswer()
	{
		var viewModel = new MainViewModel(CreateManager());
		// This printer is built directly, never discovered, and its address has no agent.
		var printer = new DorrelorPrinter(System.Net.IPAddress.Parse("127.0.0.2"));
		try
		{
			viewModel.GetPrinterDetailCommand.Execute(printer);

			Assert.Same(printer, viewModel.SelectedDorrelorPrinter);
			Assert.Null(printer.SerialNumber);
		}
		finally { viewModel.Cleanup(); }
	}

	[Fact]
	public async Task ClosingConfiguration_ReloadsWithChangedSettings()
	{
		DorrelorPrinterManager manager = CreateManager();
		// ::1 adds the IPv6 loopback, which answers as a second printer.
		manager.CurrentSettings.UserDefinedPrinters.Add("::1");
		var viewModel = new MainViewModel(manager);
		try
		{
			await viewModel.RefreshDorrelorPrinters();
			Assert.Equal(2, viewModel.DorrelorPrinters.Count);
			var reloaded = new TaskCompletionSource();
			viewModel.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(viewModel.DorrelorPrinters)) reloaded.TrySetResult();
			};

			manager.CurrentSettings.IPv4Only = true;
			// Sending the message makes the view model reload; the DorrelorPrinters change
			// completes the task source.
			WeakReferenceMessenger.Default.Send(new ConfigurationMessageObject(false));
			await reloaded.Task.WaitAsync(TimeSpan.FromSeconds(60));
			Assert.Equal("127.0.0.1", Assert.Single(viewModel.DorrelorPrinters).IPAddress);
			// With IPv4 only, the list is marked as filtered.
			Assert.True(viewModel.ListIsFiltered);

			// The list reloads when IPv4 only changes; the agent ignores requests with another community.
			reloaded = new TaskCompletionSource();
			manager.CurrentSettings.IPv4Only = false;
			// With the community changed, the agent answers nothing and the reloaded list is
			// empty.
			manager.CurrentSettings.SnmpCommunity = "not-public";
			WeakReferenceMessenger.Default.Send(new ConfigurationMessageObject(false));
			await reloaded.Task.WaitAsync(TimeSpan.FromSeconds(60));

			Assert.Empty(viewModel.DorrelorPrinters);
		}
		finally { viewModel.Cleanup(); }
	}

	[Fact]
	public async Task LaunchPrintNetCommand_OpensPrinterWebPage()
	{
		// .NET opens a URL through xdg-open; a script of that name records what it was given.
		string folder = Directory.CreateTempSubdirectory().FullName;
		string opened = Path.Combine(folder, "opened");
		string script = Path.Combine(folder, "xdg-open");
		// The script writes its first argument into the file named opened.
		File.WriteAllText(script, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
		// The script needs the execute bit so it can be found on PATH.
		File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
		string path = Environment.GetEnvironmentVariable("PATH");
		var viewModel = new MainViewModel(CreateManager());
		try
		{
			await viewModel.RefreshDorrelorPrinters();
			DorrelorPrinter printer = Assert.Single(viewModel.DorrelorPrinters);
			// PATH is changed only after the refresh, so the fake xdg-open affects only the
			// launch.
			Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);

			viewModel.LaunchPrintNetCommand.Execute(printer.PrintNetUrl);

			// The file is polled every 100 ms, up to 600 times (60 s), until the script has
			// written to it.
			for (int i = 0; i < 600 && !(File.Exists(opened) && new FileInfo(opened).Length > 0); i++) await Task.Delay(100);
			Assert.Equal("http://127.0.0.1/", File.ReadAllText(opened).Trim());
		}
		finally
		{
			// PATH is restored before Cleanup, even when an assertion failed.
			Environment.SetEnvironmentVariable("PATH", path);
			viewModel.Cleanup();
			Directory.Delete(folder, true);
		}
	}
}
