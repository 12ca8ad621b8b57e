/*
 * Serial-number page. On load it runs the server program to get a machine code and shows it
 * read-only. The next button checks the serial's format and has the server program verify it. On
 * success it saves the serial to a file beside the executable, runs the service install and exits.
 * On failure it deletes that file, shows the program's output and enables the button again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Setup
{
	/// <summary>
	/// Form2 的摘要说明。
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		#region 窗口设计器
		private System.Windows.Forms.Panel pContainer;
		private System.Windows.Forms.Panel pTop;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Panel pMain;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.TextBox tbSN;
		private System.Windows.Forms.Label lbDbUser;
		private System.Windows.Forms.TextBox tbMachineCode;
		private System.Windows.Forms.Label lbMachineCode;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public Form2()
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
			this.pContainer = new System.Windows.Forms.Panel();
			this.pMain = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.tbSN = new System.Windows.Forms.TextBox();
			this.lbDbUser = new System.Windows.Forms.Label();
			this.tbMachineCode = new System.Windows.Forms.TextBox();
			this.lbMachineCode = new System.Windows.Forms.Label();
			this.btnQuit = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.pTop = new System.Windows.Forms.Panel();
			this.lbTitle = new System.Windows.Forms.Label();
			this.pContainer.SuspendLayout();
			this.pMain.SuspendLayout();
			this.pTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pContainer
			// 
			this.pContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pContainer.Controls.Add(this.pMain);
			this.pContainer.Controls.Add(this.pTop);
			this.pContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pContainer.Location = new System.Drawing.Point(0, 0);
			this.pContainer.Name = "pContainer";
			this.pContainer.Size = new System.Drawing.Size(660, 500);
			this.pContainer.TabIndex = 0;
			// 
			// pMain
			// 
			this.pMain.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(250)), ((System.Byte)(251)));
			this.pMain.Controls.Add(this.label1);
			this.pMain.Controls.Add(this.tbSN);
			this.pMain.Controls.Add(this.lbDbUser);
			this.pMain.Controls.Add(this.tbMachineCode);
			this.pMain.Controls.Add(this.lbMachineCode);
			this.pMain.Controls.Add(this.btnQuit);
			this.pMain.Controls.Add(this.btnNext);
			this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pMain.Location = new System.Drawing.Point(0, 32);
			this.pMain.Name = "pMain";
			this.pMain.Size = new System.Drawing.Size(658, 466);
			this.pMain.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Location = new System.Drawing.Point(216, 184);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 32);
			this.label1.TabIndex = 14;
			this.label1.Text = "请向星河云索引产品序列号，在索取时请提供以上机器码及您服务器的IP地址";
			// 
			// tbSN
			// 
			this.tbSN.Location = new System.Drawing.Point(216, 241);
			this.tbSN.Name = "tbSN";
			this.tbSN.Size = new System.Drawing.Size(288, 21);
			this.tbSN.TabIndex = 13;
			this.tbSN.Text = "";
			// 
			// lbDbUser
			// 
			this.lbDbUser.Location = new System.Drawing.Point(160, 240);
			this.lbDbUser.Name = "lbDbUser";
			this.lbDbUser.Size = new System.Drawing.Size(61, 23);
			this.lbDbUser.TabIndex = 12;
			this.lbDbUser.Text = "序列号：";
			this.lbDbUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbMachineCode
			// 
			this.tbMachineCode.Location = new System.Drawing.Point(216, 152);
			this.tbMachineCode.Name = "tbMachineCode";
			this.tbMachineCode.ReadOnly = true;
			this.tbMachineCode.Size = new System.Drawing.Size(288, 21);
			this.tbMachineCode.TabIndex = 11;
			this.tbMachineCode.Text = "";
			// 
			// lbMachineCode
			// 
			this.lbMachineCode.Location = new System.Drawing.Point(160, 152);
			this.lbMachineCode.Name = "lbMachineCode";
			this.lbMachineCode.Size = new System.Drawing.Size(60, 23);
			this.lbMachineCode.TabIndex = 10;
			this.lbMachineCode.Text = "机器码：";
			this.lbMachineCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnQuit
			// 
			this.btnQuit.BackColor = System.Drawing.SystemColors.Control;
			this.btnQuit.Location = new System.Drawing.Point(321, 384);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(79, 23);
			this.btnQuit.TabIndex = 4;
			this.btnQuit.Text = "退出安装";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// btnNext
			// 
			this.btnNext.BackColor = System.Drawing.SystemColors.Control;
			this.btnNext.Location = new System.Drawing.Point(224, 384);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(86, 23);
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "继续下一步";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// pTop
			// 
			this.pTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(41)), ((System.Byte)(130)), ((System.Byte)(150)));
			this.pTop.Controls.Add(this.lbTitle);
			this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pTop.Location = new System.Drawing.Point(0, 0);
			this.pTop.Name = "pTop";
			this.pTop.Size = new System.Drawing.Size(658, 32);
			this.pTop.TabIndex = 0;
			// 
			// lbTitle
			// 
			this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lbTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lbTitle.Location = new System.Drawing.Point(8, 6);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(336, 23);
			this.lbTitle.TabIndex = 0;
			this.lbTitle.Text = "填写序列号";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Form2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(660, 500);
			this.Controls.Add(this.pContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "星河云虚拟主机管理系统安装向导";
			this.Load += new System.EventHandler(this.Form2_Load);
			this.pContainer.ResumeLayout(false);
			this.pMain.ResumeLayout(false);
			this.pTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("确定要退出安装吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				this.Close();
				Application.Exit();
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
            string errMsg = null;
			try
			{
                // Disabled during the check so a second click cannot start another; the validation,
                // failure and error paths enable it again.
                btnNext.Enabled = false;

                string strSN = tbSN.Text.Trim();
                if (strSN == "")
                {
                    System.Windows.Forms.MessageBox.Show("请输入序列号", "出现错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    btnNext.Enabled = true;
                    return;
                }
                // The serial must be exactly 40 characters after trimming and hold no space, tab
                // or double quote. It is appended unquoted to the argument string, where such
                // characters would split or break it; a 41-character entry is rejected here.
                if (strSN.Length != 40 || strSN.IndexOfAny(new char[] { ' ', '\t', '"' }) > -1)
                {
                    System.Windows.Forms.MessageBox.Show("序列号格式不正确", "出现错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    btnNext.Enabled = true;
                    return;
                }
               string output =  Common.ExecuteCmd("VelletoHostServer.exe", "/checksn " + strSN);
               // Success depends only on the text "License OK" appearing anywhere in the combined
               // output and error text; no exit code is examined.
               if (output.IndexOf("License OK") > -1)
               {
                   //通过了验证
                   string kernalFilePath = AppDomain.CurrentDomain.BaseDirectory + "Kernal.dll";
                   // Append is false, so any earlier serial in the file is replaced by this one
                   // line.
                   System.IO.StreamWriter sw = new System.IO.StreamWriter(kernalFilePath, false, System.Text.Encoding.UTF8);
                   sw.WriteLine(strSN);
                   sw.Close();
                   Common.ExecuteCmd("VelletoHostServer.exe", "/i");
                   MessageBox.Show("安装成功");
                   this.Close();
                   // Exit as well as Close, since the hidden first form keeps the message loop
                   // running.
                   Application.Exit();
               }
               else
               {
                   MessageBox.Show("安装失败，序列号不正确：" + output, "安装失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   // File.Delete does not throw when the file is absent, so a failed check clears
                   // any serial saved earlier.
                   System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + "Kernal.dll");
               }
			
                btnNext.Enabled = true;
			}
			catch (Exception exp)
			{
				// Any exception, such as failing to start the program or write the file, is shown
				// with its stack trace.
				errMsg = string.Format("安装时出错，出错原因：{0} \r\n\r\n {1}", exp.Message, exp.StackTrace);
				MessageBox.Show(errMsg, "出错啦", MessageBoxButtons.OK, MessageBoxIcon.Error);
				btnNext.Enabled = true;
			}
		}

		private static string GetMachineCode()
		{
            // Blocks the UI thread until the program closes its output; Trim removes the trailing
            // line break before display.
            string output = Common.ExecuteCmd("VelletoHostServer.exe", "/getmachinecode");
            return output.Trim();
		}

		private void Form2_Load(object sender, System.EventArgs e)
		{
            tbMachineCode.Text = GetMachineCode();
		}

	}
}
