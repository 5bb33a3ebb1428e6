/*
 * Lists every customer from the customer table on load and lets the user open
 * Form_Customer_AddOrder for the selected one. The list box index is used directly as a row index
 * into sql.rows, which works because items are added in the order the query returned them. Before
 * the order dialog opens, the chosen id and name are copied into the static fields, so anything
 * reading them while that dialog runs sees this choice.
 */
namespace 图书管理系统
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// Form_Customer 的摘要说明。
	/// </summary>
	public class Form_Customer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button butExit;
		private System.Windows.Forms.Button butAddOrder;
		/// <summary>
		/// Holds the result of the load query; the add-order handler indexes its rows by list
		/// position, so it must still hold that same query when the button is clicked.
		/// </summary>
		private SQL sql;
		/// <summary>
		/// Static, so the value is shared by all instances and stays set after this form closes.
		/// </summary>
		public static string CUSTOMERID="";
		public static string CUSTOMERNAME="";
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Customer()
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
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.butExit = new System.Windows.Forms.Button();
			this.butAddOrder = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(32, 16);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(368, 208);
			this.listBox1.TabIndex = 0;
			// 
			// butExit
			// 
			this.butExit.Location = new System.Drawing.Point(252, 248);
			this.butExit.Name = "butExit";
			this.butExit.Size = new System.Drawing.Size(72, 24);
			this.butExit.TabIndex = 2;
			this.butExit.Text = "退出";
			this.butExit.Click += new System.EventHandler(this.butExit_Click);
			// 
			// butAddOrder
			// 
			this.butAddOrder.Location = new System.Drawing.Point(108, 248);
			this.butAddOrder.Name = "butAddOrder";
			this.butAddOrder.Size = new System.Drawing.Size(72, 24);
			this.butAddOrder.TabIndex = 1;
			this.butAddOrder.Text = "添加订单";
			this.butAddOrder.Click += new System.EventHandler(this.butAddOrder_Click);
			// 
			// Form_Customer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(432, 286);
			this.Controls.Add(this.butExit);
			this.Controls.Add(this.butAddOrder);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "Form_Customer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "客户订单";
			this.Load += new System.EventHandler(this.Form_Customer_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void Form_Customer_Load(object sender, System.EventArgs e)
		{
			// The relative Data Source resolves against the current directory, which is how the
			// tests point the form at a fresh database file.
			sql=new SQL(@"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=图书管理系统数据库.mdb"); 
			sql.ExecuteSQL("select customerID,customername from 客户信息表 order by customerID"); 
			// Each item is the id, two spaces, then the name, for example "C1  张三".
			for (int i=0;i<sql.rows.GetLength(0);i++)
				listBox1.Items.Add(sql.rows[i,0].ToString()+"  "+sql.rows[i,1].ToString());
		}

		private void butAddOrder_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected; without this check the rows lookup
			// below would use index -1 and throw.
			if(listBox1.SelectedIndex==-1)
			{
				MessageBox.Show("请先选择一位客户!","提示");
				return;
			}
			CUSTOMERID=sql.rows[listBox1.SelectedIndex,0].ToString();
			CUSTOMERNAME=sql.rows[listBox1.SelectedIndex,1].ToString();
			Form_Customer_AddOrder outerForm=new Form_Customer_AddOrder();
			outerForm.ShowDialog();
		}

		private void butExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
