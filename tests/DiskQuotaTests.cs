/*
 * Tests the static and instance quota calls against a new temporary folder for each test, with
 * limits in megabytes and byte counts read back. xUnit builds a fresh instance per test, so each
 * test gets its own folder, and Dispose deletes it with all its contents.
 */
using System;
using System.IO;
using Velleto.Server.WebHost;
using Xunit;

// Runs through the quota stand-in of stubs/dskquota, which must be on LD_LIBRARY_PATH.
public class DiskQuotaTests : IDisposable
{
	readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
	readonly string me = Environment.UserName;

	public void Dispose()
	{
		Directory.Delete(dir, true);
	}

	[Fact]
	public void AddDiskQuotaSetsLimitAndThreshold()
	{
		DiskQuota.AddDiskQuota(dir, "alice", 100);
		// 100 megabytes × 1048576 = 104857600 bytes.
		Assert.Equal(104857600, DiskQuota.GetDiskQuotaLimit(dir, "alice"));
		// The expected threshold is 83 × 1048576 bytes for a 100 megabyte limit.
		Assert.Equal(87031808, DiskQuota.GetDiskQuotaUser(dir, "alice").QuotaThreshold);
	}

	[Fact]
	public void GetDiskQuotaUsedCountsTheAccountsFiles()
	{
		File.WriteAllBytes(Path.Combine(dir, "a"), new byte[1000]);
		File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName, "b"), new byte[234]);
		DiskQuota.AddDiskQuota(dir, me, 1);
		// 1000 + 234 = 1234: the file in the subfolder counts too, so usage covers nested folders.
		Assert.Equal(1234, DiskQuota.GetDiskQuotaUsed(dir, me));
	}

	[Fact]
	public void RemoveDiskQuotaDeletesTheEntryAndPassesOverAMissingOne()
	{
		DiskQuota.AddDiskQuota(dir, "bob", 10);
		DiskQuota.RemoveDiskQuota(dir, "bob");
		Assert.Null(DiskQuota.GetDiskQuotaUser(dir, "bob"));
		// Removing an entry that no longer exists must not throw.
		DiskQuota.RemoveDiskQuota(dir, "bob");
	}

	[Fact]
	public void InstanceDescribesItsUserAndAddsAndRemoves()
	{
		File.WriteAllBytes(Path.Combine(dir, "a"), new byte[10]);
		DiskQuota.AddDiskQuota(dir, me, 100);
		DiskQuota quota = new DiskQuota(dir, me);
		Assert.Equal(new object[] { dir, me, true, 104857600.0, 87031808.0, 10.0 }, new object[] {
			quota.getLogicDisk(), quota.getUsername(), quota.getUserState(), quota.getLimitQuota(), quota.getWarnQuota(), quota.getUsedQuota() });
		Assert.False(new DiskQuota(dir, "carol").getUserState());

		quota.Add("carol", 12);
		// 12 × 1048576 = 12582912 bytes.
		Assert.Equal(12582912, DiskQuota.GetDiskQuotaLimit(dir, "carol"));
		quota.Remove("carol");
		Assert.Null(DiskQuota.GetDiskQuotaUser(dir, "carol"));
	}

	[Fact]
	public void RemovingAnEventHandlerThatWasNeverAddedDoesNothing()
	{
		// Mono does not hand a COM object's events to their provider, so the provider is made here.
		DiskQuotaTypeLibrary.DIDiskQuotaControlEvents_Event events = (DiskQuotaTypeLibrary.DIDiskQuotaControlEvents_Event)Activator.CreateInstance(
			typeof(DiskQuotaTypeLibrary.DiskQuotaControlClass).Assembly.GetType("DiskQuotaTypeLibrary.DIDiskQuotaControlEvents_EventProvider"), new object[] { null });
		// The handler was never advised, so removing it must not throw.
		events.remove_OnUserNameChanged(delegate { });
	}

	[Fact]
	public void AddDiskQuotaOnAMissingDirectoryFails()
	{
		// The control fails with 0x80070003, path not found, which the runtime turns into
		// DirectoryNotFoundException.
		Exception e = Assert.ThrowsAny<Exception>(() => DiskQuota.AddDiskQuota(Path.Combine(dir, "missing"), "alice", 100));
		// The unchecked cast is needed because 0x80070003 exceeds int's range and becomes a
		// negative HResult.
		Assert.Equal(unchecked((int)0x80070003), e.HResult);
	}
}
