/*
 * Second wizard page, which shows a short introduction and the read-only license text. Agreeing
 * opens the serial-number page (Form2) and hides this one. Declining asks for confirmation and
 * then ends the whole application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Setup
{
	/// <summary>
	/// Form1 的摘要说明。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		#region 窗口设计器
		private System.Windows.Forms.Panel pContainer;
		private System.Windows.Forms.Panel pTop;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Panel pMain;
		private System.Windows.Forms.RichTextBox rtIntro;
		private System.Windows.Forms.Label lbAgree;
		private System.Windows.Forms.RichTextBox rtAgree;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnQuit;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public Form1()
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
			this.btnQuit = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.rtAgree = new System.Windows.Forms.RichTextBox();
			this.lbAgree = new System.Windows.Forms.Label();
			this.rtIntro = new System.Windows.Forms.RichTextBox();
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
			this.pMain.Controls.Add(this.btnQuit);
			this.pMain.Controls.Add(this.btnNext);
			this.pMain.Controls.Add(this.rtAgree);
			this.pMain.Controls.Add(this.lbAgree);
			this.pMain.Controls.Add(this.rtIntro);
			this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pMain.Location = new System.Drawing.Point(0, 32);
			this.pMain.Name = "pMain";
			this.pMain.Size = new System.Drawing.Size(658, 466);
			this.pMain.TabIndex = 1;
			// 
			// btnQuit
			// 
			this.btnQuit.BackColor = System.Drawing.SystemColors.Control;
			this.btnQuit.Location = new System.Drawing.Point(321, 429);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(144, 23);
			this.btnQuit.TabIndex = 4;
			this.btnQuit.Text = "我不同意，退出安装";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// btnNext
			// 
			this.btnNext.BackColor = System.Drawing.SystemColors.Control;
			this.btnNext.Location = new System.Drawing.Point(154, 429);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(158, 23);
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "同意以上协议并继续安装";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// rtAgree
			// 
			this.rtAgree.Location = new System.Drawing.Point(7, 96);
			this.rtAgree.Name = "rtAgree";
			this.rtAgree.ReadOnly = true;
			this.rtAgree.Size = new System.Drawing.Size(647, 326);
			this.rtAgree.TabIndex = 2;
			this.rtAgree.Text = "星河云虚拟主机管理系统软件使用许可协议\n示例软件工作室(星河云)\n请仔细阅读以下使用许可，如果您不同意以下任何一点，请立即停止使用此软件。\n示例软件工作室(星河云)，将本软件程序的最终使用许可权授予您。但您必须向\n本公司作以下保证：\n本《用户许可协议》（以下称《协议》）是您（个人或单一机构团体）与上述《星河云虚拟主机管理》软件（以下称“软件”或“软件产品”）版权所有人示例软件工作室(星河云)（以下称“星河云”）之间的法律协议。在您使用本软件产品之前，请务必阅读此《协议》，任何与《协议》有关的软件、电子文档等都应是按本协议的条款而授予您的，同时本《协议》亦适用于任何有关本软件产品的后期发行和升级。您一旦安装、复制、下载 、访问或以其它方式使用本软件产品，即表示您同意接受本《协议》各项条款的约束。如您不同\n意本《协议》的条款，那么，版权所有人星河云则不予将本软件产品的使用权授予您。在这种情况下，您不得使用、复制或传播本软件产品。\n\n软件产品许可协议：\n本软件产品受著作权法及国际著作权条约和其它知识产权法及条约的保护。本软件产品只许可使用，而不出售。\n1、许可证的授予。本《协议》授予您下列权利：\n安装和使用：\n您可安装无限制数量的本软件产品来使用。\n复制、分发和传播：\n您不可以复制、分发和传播此软件产品，包括所有有关本软件产品的软件、电子文档，版权和商标宣言，亦包括本协议，如因此而引起任何问题，版权人将不予承担任何责任，并保留追究相关法律责任的权利。\n\n2、其它权利和限制说明。\n禁止反向工程、反向编译和反向汇编：\n您不得对本软件产品进行反向工程、反向编译和反向汇编。除非适用法律明文允许上述活动，否则您必须遵守此协议限制。\n\n组件的分隔：\n本软件产品是被当成一个单一产品而被授予许可使用，不得将各个部分分开用于任何目的行动。\n\n软件产品转让：\n在不保留任何副本，您可以将本“软件产品”（包括所有组成部分零件、媒介和印刷材料、任何更新版本、本《协议》等）全部转让，并且受让人接受本《协议》的各项条件下，您可永久转让您在本《协议》下的所有权利。如果本“软件产品”为更新本，转让时必须包括本“软件产品”所有前版本。\n\n终止：\n如您未遵守本《协议》的各项条件，在不损害其它权利的情况下，版权人可将本《协议》终止。如发生此种情况，则您必须销毁“软件产品”及其各部分的所有副本。\n\n商标：\n本《协议》不授予您由版权人星河云所拥有的任何商标或服务商标有关的任何权利。个别授权：如有任何组织或个人利用本软件以任何方式为公众服务并同时满足其自身特定目的而分发、复制和传播本软件产品，均须得到版权人授权同意后方可进行，否则视为侵权。\n\n3. 版权\n本软件产品（包括但不限于本软件产品中所含的任何图象、照片、动画、文字和附加程序（Applets）、随附的印刷材料、及本软件产品的任何副本的一切所有权和知识产权，均由版权人星河云拥有。通过使用本“软件产品”可访问的内容的一切所有权和知识产权均属于各自内容的所有者拥有并可能受适用著作权或其它知识产权法律和条约的保护。本《协议》\n不授予您使用这些内容的权利。本软件产品版权人示例软件工作室(星河云)拥有最终解释权。\n\n我已仔细阅读上面的协议，并且完全同意该协议。\n示例软件工作室";
			// 
			// lbAgree
			// 
			this.lbAgree.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbAgree.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lbAgree.Location = new System.Drawing.Point(0, 67);
			this.lbAgree.Name = "lbAgree";
			this.lbAgree.Size = new System.Drawing.Size(658, 23);
			this.lbAgree.TabIndex = 1;
			this.lbAgree.Text = "星河云虚拟主机管理系统安全使用协议";
			this.lbAgree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rtIntro
			// 
			this.rtIntro.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(250)), ((System.Byte)(251)));
			this.rtIntro.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtIntro.Dock = System.Windows.Forms.DockStyle.Top;
			this.rtIntro.Location = new System.Drawing.Point(0, 0);
			this.rtIntro.Name = "rtIntro";
			this.rtIntro.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.rtIntro.Size = new System.Drawing.Size(658, 67);
			this.rtIntro.TabIndex = 0;
			this.rtIntro.Text = "星河云虚拟主机管理系统[Velleto Hosting]是示例软件工作室独立开发，具有完全计算机软件著作权的一套域名虚拟主机系统，通过该系统可以方便的提交域名申请，空间、邮局、数据库的实时开设，所有系统用户都可以通过该系统统一管理通过该系统申请的所有业务。非该系统注册用户，也可以通过独立的域名、空间、邮局、数据库的独立控制面板管理他们的业务。";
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
			this.lbTitle.Text = "欢迎使用星河云虚拟主机管理系统 ";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(660, 500);
			this.Controls.Add(this.pContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "星河云虚拟主机管理系统安装向导";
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
				// Exit is needed besides Close, because the hidden first form still holds the
				// message loop open.
				Application.Exit();
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			new Form2().Show();
			// Hidden like the first page, so the next page runs on the same message loop.
			this.Hide();
		}
	}
}
