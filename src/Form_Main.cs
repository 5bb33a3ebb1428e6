/*
 * Main window with two buttons. The sales button embeds a new Form_BuyAndSale below the buttons as
 * a child control. The customer button opens Form_Customer as a modal dialog.
 */
namespace 图书管理系统
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// Form_Main 的摘要说明：主窗口。
	/// </summary>
	public class Form_Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butBuyAndSale;
		private System.Windows.Forms.Button butCustomer;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Main()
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
			this.butBuyAndSale = new System.Windows.Forms.Button();
			this.butCustomer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// butBuyAndSale
			// 
			this.butBuyAndSale.Location = new System.Drawing.Point(8, 8);
			this.butBuyAndSale.Name = "butBuyAndSale";
			this.butBuyAndSale.Size = new System.Drawing.Size(96, 24);
			this.butBuyAndSale.TabIndex = 0;
			this.butBuyAndSale.Text = "图书销售情况";
			this.butBuyAndSale.Click += new System.EventHandler(this.butBuyAndSale_Click);
			// 
			// butCustomer
			// 
			this.butCustomer.Location = new System.Drawing.Point(112, 8);
			this.butCustomer.Name = "butCustomer";
			this.butCustomer.Size = new System.Drawing.Size(96, 24);
			this.butCustomer.TabIndex = 1;
			this.butCustomer.Text = "客户订单";
			this.butCustomer.Click += new System.EventHandler(this.butCustomer_Click);
			// 
			// Form_Main
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(472, 422);
			this.Controls.Add(this.butCustomer);
			this.Controls.Add(this.butBuyAndSale);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "Form_Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "图书管理系统";
			this.ResumeLayout(false);
		}
		#endregion

		private void butBuyAndSale_Click(object sender, System.EventArgs e)
		{
			Form_BuyAndSale innerForm=new Form_BuyAndSale();
			// A form must stop being top-level before it can be added to another control's
			// Controls; WinForms throws otherwise.
			innerForm.TopLevel=false;
			// y = 40 places it just below the buttons, which span y 8 to 32.
			innerForm.Location=new Point(0,40);
			// Every click adds another embedded instance; earlier ones remain in Controls.
			this.Controls.Add(innerForm);
			innerForm.Show();
		}

		private void butCustomer_Click(object sender, System.EventArgs e)
		{
			Form_Customer outerForm=new Form_Customer();
			outerForm.ShowDialog();
		}
	}
}
