/*
 * Manages per-user disk quota entries on a volume through the DiskQuotaTypeLibrary control, in two
 * ways. Each static method creates a fresh control, initializes it read-write, and uses it for a
 * single add, remove or lookup, rethrowing any failure. An instance is bound to one disk. It
 * lazily creates one control through DiskQuotaControl and reuses it for its lookups, Add and
 * Remove. The constructor snapshots the user's limit, threshold and usage into fields that the get
 * methods return without reading them again. Callers give limits in megabytes, which are stored in
 * bytes, and the warning threshold is the limit divided by 1.2.
 */
using DiskQuotaTypeLibrary;
using System;
using System.Runtime.CompilerServices;
namespace Velleto.Server.WebHost
{
	public class DiskQuota
	{
		/// <summary>
		/// Converts the megabyte counts that callers pass into the byte values the control stores
		/// (1024 × 1024).
		/// </summary>
		private const int BytesPerMegabyte = 1048576;
		/// <summary>
		/// True only when the constructor found a quota entry for the user; when false, the three
		/// quota fields stay at 0.
		/// </summary>
		private bool userState;
		private string userName;
		private string logicDisk;
		/// <summary>
		/// The constructor reads these byte values once; later changes made through Add, Remove or
		/// the static methods do not update them.
		/// </summary>
		private double limitQuota;
		private double warnQuota;
		private double usedQuota;
		/// <summary>
		/// Created on the first access of DiskQuotaControl and then reused by every instance
		/// operation.
		/// </summary>
		private DiskQuotaControlClass quotaControl;
		private string controlPath;

		/// <summary>
		/// Describes the user's quota entry on the disk, read through this instance's own control;
		/// userState is false when the user has no entry.
		/// </summary>
		public DiskQuota(string logicDisk, string userName)
		{
			this.logicDisk = logicDisk;
			this.controlPath = logicDisk;
			this.userName = userName;
			// This lookup also creates and initializes the cached control, so later Add and Remove
			// calls on this instance reuse it.
			DIDiskQuotaUser DiskQuotaUser = this.FindQuotaUser(userName);
			this.userState = DiskQuotaUser != null;
			if (this.userState)
			{
				this.limitQuota = ReadQuotaLimit(DiskQuotaUser);
				this.warnQuota = DiskQuotaUser.QuotaThreshold;
				this.usedQuota = ReadQuotaUsed(DiskQuotaUser);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddDiskQuota(string Disk, string Username, int quotaLimit)
		{
			DiskQuotaTypeLibrary.DIDiskQuotaUser DiskQuotaUser=default(DiskQuotaTypeLibrary.DIDiskQuotaUser);

			try
			{
				DiskQuotaTypeLibrary.DiskQuotaControlClass control = new DiskQuotaTypeLibrary.DiskQuotaControlClass();

				// The true argument is the same read-write flag passed to every control this class
				// initializes.
				control.Initialize(
					Disk,
					true);
				control.UserNameResolution=DiskQuotaTypeLibrary.UserNameResolutionConstants.dqResolveNone;
				DiskQuotaUser=control.AddUser(Username);
				DiskQuotaUser.QuotaLimit=(double)quotaLimit * BytesPerMegabyte;
				// The threshold is truncated to whole megabytes before the conversion. For
				// example, 100 MB gives a limit of 104857600 bytes and a threshold of (int)83.33 =
				// 83 MB, which is 87031808 bytes.
				DiskQuotaUser.QuotaThreshold=(double)(int)(quotaLimit / 1.2) * BytesPerMegabyte;
				DiskQuotaUser=null;
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RemoveDiskQuota(string Disk, string Username)
		{
			DiskQuotaTypeLibrary.DIDiskQuotaUser DiskQuotaUser=default(DiskQuotaTypeLibrary.DIDiskQuotaUser);

			try
			{
				DiskQuotaTypeLibrary.DiskQuotaControlClass control = new DiskQuotaTypeLibrary.DiskQuotaControlClass();

				control.Initialize(
					Disk,
					true);
				control.UserNameResolution=DiskQuotaTypeLibrary.UserNameResolutionConstants.dqResolveNone;
				// The null check means removing a user who has no entry does nothing instead of
				// calling DeleteUser.
				DiskQuotaUser=control.FindUser(Username);
				if (DiskQuotaUser != null)
				{
					control.DeleteUser(DiskQuotaUser);
				}
				DiskQuotaUser=null;
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DiskQuotaTypeLibrary.DIDiskQuotaUser GetDiskQuotaUser(string Disk, string Username)
		{
			DiskQuotaTypeLibrary.DIDiskQuotaUser DiskQuotaUser=default(DiskQuotaTypeLibrary.DIDiskQuotaUser);

			try
			{
				DiskQuotaTypeLibrary.DiskQuotaControlClass control = new DiskQuotaTypeLibrary.DiskQuotaControlClass();

				control.Initialize(
					Disk,
					true);
				control.UserNameResolution=DiskQuotaTypeLibrary.UserNameResolutionConstants.dqResolveNone;
				// The lookup result is returned unchecked, so callers must handle a user who has
				// no quota entry.
				DiskQuotaUser=control.FindUser(Username);
			}
			catch (Exception err)
			{
				throw err;
			}
			return DiskQuotaUser;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetDiskQuotaLimit(string Disk, string Username)
		{
			double result=default(double);

			try
			{
				// Goes through GetQuotaUser, which opens a separate control just for this read.
				// The user must already have an entry, because ReadQuotaLimit dereferences the
				// result directly.
				DiskQuotaTypeLibrary.DIDiskQuotaUser DiskQuotaUser = GetQuotaUser(Disk, Username);

				result = ReadQuotaLimit(DiskQuotaUser);
				DiskQuotaUser = null;
			}
			catch (Exception err)
			{
				throw err;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetDiskQuotaUsed(string Disk, string Username)
		{
			double result = default(double);

			try
			{
				DiskQuotaTypeLibrary.DIDiskQuotaUser DiskQuotaUser = GetQuotaUser(Disk, Username);

				// Same path as GetDiskQuotaLimit, reading the bytes used instead of the limit.
				result = ReadQuotaUsed(DiskQuotaUser);
				DiskQuotaUser = null;
			}
			catch (Exception err)
			{
				throw err;
			}
			return result;
		}

		public string getUsername()
		{
			return this.userName;
		}

		public bool getUserState()
		{
			return this.userState;
		}

		public string getLogicDisk()
		{
			return this.logicDisk;
		}

		/// <summary>
		/// Returns the byte value captured at construction, or 0 when getUserState is false.
		/// </summary>
		public double getLimitQuota()
		{
			return this.limitQuota;
		}

		public double getWarnQuota()
		{
			return this.warnQuota;
		}

		public double getUsedQuota()
		{
			return this.usedQuota;
		}

		public DiskQuotaControlClass DiskQuotaControl
		{
			get
			{
				// The control is created once per instance, initialized read-write on the path
				// given at construction.
				if (this.quotaControl == null)
				{
					this.quotaControl = new DiskQuotaControlClass();
					InitializeControl(
						this.quotaControl,
						this.controlPath,
						true);
				}

				return this.quotaControl;
			}
		}

		public void Add(string userName, int quotaLimit)
		{
			DIDiskQuotaUser DiskQuotaUser=default(DIDiskQuotaUser);

			// Name resolution is switched to none on the cached control before the user is added,
			// and it stays set for later lookups on this instance.
			SetUserNameResolution(
				this.DiskQuotaControl,
				DiskQuotaTypeLibrary.UserNameResolutionConstants.dqResolveNone);
			// Uses the same limit and threshold arithmetic as AddDiskQuota, but on the cached
			// control: 100 MB gives 104857600 and 87031808 bytes.
			DiskQuotaUser=CreateUser(
				this.DiskQuotaControl,
				userName);
			SetQuotaLimit(
				DiskQuotaUser,
				(double)quotaLimit * BytesPerMegabyte);
			SetQuotaThreshold(
				DiskQuotaUser,
				(double)(int)(quotaLimit / 1.2) * BytesPerMegabyte);
			DiskQuotaUser=null;
		}

		public void Remove(string userName)
		{
			// Looks up the entry on the cached control and deletes it through that same control.
			DeleteUser(
				this.DiskQuotaControl,
				this.FindQuotaUser(userName));
		}

		private DIDiskQuotaUser FindQuotaUser(string userName)
		{
			return FindUser(
				this.DiskQuotaControl,
				userName);
		}

		private string GetLimitText(string userName)
		{
			return ReadQuotaLimitText(this.FindQuotaUser(userName));
		}

		private string GetUsedText(string userName)
		{
			return ReadQuotaUsedText(
				this.FindQuotaUser(userName));
		}

		private void SetQuota(string userName, int quotaLimit)
		{
			DIDiskQuotaUser DiskQuotaUser=default(DIDiskQuotaUser);

			DiskQuotaUser=this.FindQuotaUser(userName);
			SetQuotaLimit(
				DiskQuotaUser,
				(double)quotaLimit * BytesPerMegabyte);
			// Here the threshold keeps its fraction: 100 MB gives 100 / 1.2 × 1048576 ≈ 87381333.3
			// bytes, whereas Add first truncates to 83 MB.
			SetQuotaThreshold(
				DiskQuotaUser,
				quotaLimit / 1.2 * BytesPerMegabyte);
		}

		/// <summary>
		/// Each of these helpers forwards one call or property to the control or user object, so
		/// the instance methods read as named steps.
		/// </summary>
		internal static void InitializeControl(DiskQuotaControlClass control, string path, bool readWrite)
		{
			control.Initialize(
				path,
				readWrite);
		}

		internal static void SetUserNameResolution(DiskQuotaControlClass control, DiskQuotaTypeLibrary.UserNameResolutionConstants resolution)
		{
			control.UserNameResolution=resolution;
		}

		internal static DIDiskQuotaUser CreateUser(DiskQuotaControlClass control, string userName)
		{
			return control.AddUser(
				userName);
		}

		internal static void SetQuotaLimit(DIDiskQuotaUser user, double limit)
		{
			user.QuotaLimit=limit;
		}

		internal static void SetQuotaThreshold(DIDiskQuotaUser user, double threshold)
		{
			user.QuotaThreshold=threshold;
		}

		internal static DIDiskQuotaUser FindUser(DiskQuotaControlClass control, string userName)
		{
			return control.FindUser(userName);
		}

		internal static void DeleteUser(DiskQuotaControlClass control, DIDiskQuotaUser user)
		{
			control.DeleteUser(
				user);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DIDiskQuotaUser GetQuotaUser(string disk, string userName)
		{
			// Delegates to GetDiskQuotaUser, so each call builds and initializes a new control.
			return DiskQuota.GetDiskQuotaUser(
				disk,
				userName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ReadQuotaLimit(DIDiskQuotaUser user)
		{
			return user.QuotaLimit;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ReadQuotaUsed(DIDiskQuotaUser user)
		{
			return user.QuotaUsed;
		}

		/// <summary>
		/// Returns the limit as text formatted by the control; only GetLimitText calls this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadQuotaLimitText(DIDiskQuotaUser user)
		{
			return user.QuotaLimitText;
		}

		/// <summary>
		/// Returns the usage as text formatted by the control; only GetUsedText calls this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadQuotaUsedText(DIDiskQuotaUser user)
		{
			return user.QuotaUsedText;
		}
	}
}
