using System;
using System.IO;
using System.Runtime.InteropServices;
using Velleto.Server.WebHost;

// Usage: DiskQuotaExample.exe DIRECTORY USER MEGABYTES [USER MEGABYTES ...]
// Sets each user's quota on the directory, reads it back, then removes it again.
class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 3 || args.Length % 2 == 0)
		{
			Console.Error.WriteLine("usage: DiskQuotaExample.exe DIRECTORY USER MEGABYTES [USER MEGABYTES ...]");
			return 2;
		}
		string disk = args[0];
		try
		{
			for (int i = 1; i < args.Length; i += 2)
			{
				DiskQuota.AddDiskQuota(disk, args[i], int.Parse(args[i + 1]));
				Console.WriteLine("{0}: limit {1} bytes, used {2} bytes", args[i],
					DiskQuota.GetDiskQuotaLimit(disk, args[i]), DiskQuota.GetDiskQuotaUsed(disk, args[i]));
			}
			DiskQuota quota = new DiskQuota(disk, args[1]);
			Console.WriteLine("DiskQuota({0}, {1}): has entry {2}, limit {3}, warning {4}, used {5}",
				quota.getLogicDisk(), quota.getUsername(), quota.getUserState(),
				quota.getLimitQuota(), quota.getWarnQuota(), quota.getUsedQuota());
			for (int i = 1; i < args.Length; i += 2)
			{
				DiskQuota.RemoveDiskQuota(disk, args[i]);
				Console.WriteLine("{0}: removed, entry found afterwards: {1}", args[i],
					DiskQuota.GetDiskQuotaUser(disk, args[i]) != null);
			}
			return 0;
		}
		catch (Exception e) when (e is COMException || e is DirectoryNotFoundException)
		{
			// A path that is not a volume fails with 0x80070003, which the runtime raises as
			// DirectoryNotFoundException.
			Console.Error.WriteLine("{0}: {1}", disk, e.Message);
			return 1;
		}
	}
}
