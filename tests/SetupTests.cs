using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Setup;
using Xunit;

// Drives the real forms under Xvfb. The working folder must hold the stand-in of the service
// program, as it holds the real one beside Setup.exe. The tests of one class run one at a time.
public class SetupTests : IDisposable
{
	const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\VelletoHost";

	public void Dispose()
	{
		for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			Application.OpenForms[i].Dispose();
	}

	static T Shown<T>(T form) where T : Form
	{
		form.Show();
		return form;
	}

	static T Open<T>() where T : Form
	{
		foreach (Form form in Application.OpenForms)
			if (form is T)
				return (T)form;
		return null;
	}

	static T Find<T>(Form form, string name) where T : Control
	{
		return (T)form.Controls.Find(name, true)[0];
	}

	/// <summary>
	/// Clicks the button and answers the message box it shows, from a timer that finds the box
	/// among the open forms. Returns the box's text, or null when none was shown.
	/// </summary>
	static string ClickAndAnswer(Button button, DialogResult answer)
	{
		string text = null;
		using (Timer timer = new Timer { Interval = 50 })
		{
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.GetType().Name == "MessageBoxForm")
					{
						timer.Stop();
						text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
						form.DialogResult = answer;
						return;
					}
			};
			timer.Start();
			button.PerformClick();
		}
		return text;
	}

	[Fact]
	public void UninstallIsOfferedOnlyWhileTheServiceKeyExists()
	{
		Registry.LocalMachine.DeleteSubKeyTree(ServiceKey, false);
		Assert.False(Find<Button>(Shown(new Form0()), "btnUninstall").Enabled);
		Registry.LocalMachine.CreateSubKey(ServiceKey).Close();
		Assert.True(Find<Button>(Shown(new Form0()), "btnUninstall").Enabled);
	}

	[Fact]
	public void UninstallRunsTheServiceProgramAndFollowsTheKey()
	{
		Registry.LocalMachine.CreateSubKey(ServiceKey).Close();
		Button uninstall = Find<Button>(Shown(new Form0()), "btnUninstall");
		Assert.Equal("系统服务卸载完毕", ClickAndAnswer(uninstall, DialogResult.OK));
		Assert.False(uninstall.Enabled);
		Assert.Null(Registry.LocalMachine.OpenSubKey(ServiceKey));
	}

	[Fact]
	public void InstallShowsTheAgreementThatLeadsOnOrStays()
	{
		Form0 start = Shown(new Form0());
		Find<Button>(start, "btnInstall").PerformClick();
		Form1 agreement = Open<Form1>();
		Assert.True(agreement.Visible);
		Assert.False(start.Visible);

		Assert.Equal("确定要退出安装吗？", ClickAndAnswer(Find<Button>(agreement, "btnQuit"), DialogResult.No));
		Assert.True(agreement.Visible);

		Find<Button>(agreement, "btnNext").PerformClick();
		Assert.True(Open<Form2>().Visible);
		Assert.False(agreement.Visible);
	}

	[Fact]
	public void SerialPageShowsTheMachineCode()
	{
		string printed = Common.ExecuteCmd("VelletoHostServer.exe", "/getmachinecode").Trim();
		Assert.NotEmpty(printed);
		Assert.Equal(printed, Find<TextBox>(Shown(new Form2()), "tbMachineCode").Text);

		// A program that fills its error pipe before it closes its output is still read to the end.
		System.Threading.Tasks.Task<string> run = System.Threading.Tasks.Task.Run(() => Common.ExecuteCmd("sh", "-c \"yes e 2>/dev/null | head -c 200000 >&2; echo done\""));
		Assert.True(run.Wait(10000));
		Assert.StartsWith("done\ne\n", run.Result);
		Assert.Equal(200005, run.Result.Length);
	}

	[Fact]
	public void SerialIsCheckedForFormThenRefusedByTheLicenceCheck()
	{
		Form2 page = Shown(new Form2());
		TextBox serial = Find<TextBox>(page, "tbSN");
		Button next = Find<Button>(page, "btnNext");
		foreach (string[] given in new[] {
			new[] { "", "请输入序列号" },
			new[] { new string('A', 39), "序列号格式不正确" },
			new[] { new string('A', 20) + " " + new string('A', 19), "序列号格式不正确" } })
		{
			serial.Text = given[0];
			Assert.Equal(given[1], ClickAndAnswer(next, DialogResult.OK));
			Assert.True(next.Enabled);
		}

		string kernal = AppDomain.CurrentDomain.BaseDirectory + "Kernal.dll";
		File.WriteAllText(kernal, "an earlier serial");
		serial.Text = new string('A', 40);
		Assert.StartsWith("安装失败，序列号不正确：Serial refused", ClickAndAnswer(next, DialogResult.OK));
		Assert.False(File.Exists(kernal));
		Assert.True(next.Enabled);
	}
}
