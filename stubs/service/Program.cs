// STAND-IN, not the real service program: Setup runs VelletoHostServer.exe from its working
// folder, and this answers the four commands it gives. /checksn is the licence check, and this
// stand-in refuses every serial.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

class Program
{
	const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\VelletoHost";

	static int Main(string[] args)
	{
		switch (args.Length > 0 ? args[0] : "")
		{
			case "/getmachinecode":
				Console.WriteLine(MachineCode());
				return 0;
			case "/checksn":
				Console.WriteLine("Serial refused: this stand-in of the service program accepts no serial.");
				return 1;
			case "/i":
				Registry.LocalMachine.CreateSubKey(ServiceKey).Close();
				Console.WriteLine("Service VelletoHost registered.");
				return 0;
			case "/u":
				if (Registry.LocalMachine.OpenSubKey(ServiceKey) == null)
				{
					Console.WriteLine("Service VelletoHost is not registered.");
					return 0;
				}
				Registry.LocalMachine.DeleteSubKeyTree(ServiceKey);
				Console.WriteLine("Service VelletoHost removed.");
				return 0;
			default:
				Console.Error.WriteLine("usage: VelletoHostServer.exe /getmachinecode | /checksn SERIAL | /i | /u");
				return 2;
		}
	}

	/// <summary>
	/// A hash of /etc/machine-id and the host name, as four groups of hex digits.
	/// </summary>
	static string MachineCode()
	{
		string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "";
		byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(id + "/" + Environment.MachineName));
		string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
		return string.Join("-", hex.Substring(0, 4), hex.Substring(4, 4), hex.Substring(8, 4), hex.Substring(12, 4));
	}
}
