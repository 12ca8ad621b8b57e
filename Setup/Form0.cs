/*
 * Opening dialog of the setup. On load it looks for the service key in the registry and enables
 * the uninstall button only when the key is found. Install opens the license page (Form1) and
 * hides this form. Uninstall runs the server program with "/u", reports that it is done, then
 * checks the registry again so the button matches the new state. This form is the one given to
 * Application.Run, so it stays alive while hidden and later pages must call Application.Exit to
 * end the program.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Setup
{
	/// <summary>
	/// Form0 的摘要说明。
	/// </summary>
	public class Form0 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnInstall;
		private System.Windows.Forms.Button btnUninstall;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form0()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnInstall = new System.Windows.Forms.Button();
			this.btnUninstall = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnInstall
			// 
			this.btnInstall.Location = new System.Drawing.Point(78, 48);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new System.Drawing.Size(352, 64);
			this.btnInstall.TabIndex = 0;
			this.btnInstall.Text = "安装/重新安装《星河云虚拟主机管理系统被控端》";
			this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
			// 
			// btnUninstall
			// 
			this.btnUninstall.Location = new System.Drawing.Point(79, 142);
			this.btnUninstall.Name = "btnUninstall";
			this.btnUninstall.Size = new System.Drawing.Size(352, 64);
			this.btnUninstall.TabIndex = 1;
			this.btnUninstall.Text = "卸载《星河云虚拟主机管理系统被控端》";
			this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
			// 
			// Form0
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(512, 273);
			this.Controls.Add(this.btnUninstall);
			this.Controls.Add(this.btnInstall);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form0";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "星河云虚拟主机管理系统被控端";
			this.Load += new System.EventHandler(this.Form0_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The message loop ends when this form closes, so the pages opened later only hide it.
			Application.Run(new Form0());
		}

		private void Form0_Load(object sender, System.EventArgs e)
		{
			CheckSvc();
		}

        /// <summary>
        /// Uninstall is offered only when the VelletoHost service key exists in the registry.
        /// </summary>
        private void CheckSvc()
        {
            // Starts disabled, so if the key cannot be found the button stays off.
            btnUninstall.Enabled = false;

            Microsoft.Win32.RegistryKey
            hklm = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey
                        key = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\VelletoHost");
            if (key != null)
            {
                btnUninstall.Enabled = true;
                // Closed at once: Mono keeps an open key in a cache that does not see the
                // service program delete it.
                key.Close();
            }
        }

        private void btnUninstall_Click(object sender, System.EventArgs e)
        {
            Common.ExecuteCmd("VelletoHostServer.exe", "/u");
            MessageBox.Show("系统服务卸载完毕");
            // Checking again after uninstall greys the button out once the service key is gone.
            CheckSvc();
        }

        private void btnInstall_Click(object sender, System.EventArgs e)
        {
            new Form1().Show();
            // Hidden, not closed: closing the form given to Application.Run would end the message
            // loop and the new page with it.
            this.Hide();
        }
	}
}
