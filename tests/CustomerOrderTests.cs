/*
 * Walks the order flow through nested modal dialogs: main window, customer list, add-order dialog,
 * book picker. ShowDialog blocks, so each step's actions are queued with Ui.OnDialog before the
 * click that opens the dialog. Ui's timer then runs them inside that dialog's loop. The helpers
 * nest in that order, and each closes its window so the enclosing click can return.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace 图书管理系统
{
	// 客户订单：主窗口 → Form_Customer → 添加订单 → “...”选择图书
	public class CustomerOrderTests
	{
		[SetUp]
		public void SetUp()
		{
			Ui.FreshDatabase();
			Ui.Insert("客户信息表","C1","张三");
			Ui.Insert("客户信息表","C2","李四");
			// Book 9-B is inserted before 1-A, so the picker listing 1-A first shows that it sorts
			// by ISBN.
			Ui.Insert("库存信息表","9-B","书B","作者","出版社",5,20.0);
			Ui.Insert("库存信息表","1-A","书A","作者","出版社",5,10.5);
		}

		// 从主窗口点“客户订单”，由 act 操作客户窗口
		static void Customers(Action<Form> act)
		{
			Ui.OnDialog(act);
			// The main window is disposed only after the modal customer window has closed and the
			// click has returned.
			using(Form_Main main=Ui.Main())
				Ui.Click(main,"butCustomer");
		}

		// 在客户窗口选中第 customer 位客户，点“添加订单”后由 act 操作添加订单对话框
		static void AddOrder(int customer,Action<Form> act)
		{
			Customers(c =>
			{
				Ui.Get<ListBox>(c,"listBox1").SelectedIndex=customer;
				Ui.OnDialog(act);
				Ui.Click(c,"butAddOrder");
				// Closing the customer window lets ShowDialog in Customers return.
				c.Close();
			});
		}

		// 在添加订单对话框中点“...”，在选书窗口选中第 book 本后点 button；返回选书窗口列出的 ISBN
		static string[] PickBook(Form order,int book,string button)
		{
			// Filled by the queued action; it is set before PickBook returns because the click
			// blocks until the picker closes.
			string[] isbns=null;
			Ui.OnDialog(s =>
			{
				isbns=Ui.Items(s,"listBox1");
				Ui.Get<ListBox>(s,"listBox1").SelectedIndex=book;
				Ui.Click(s,button);
			});
			Ui.Click(order,"butSelect");
			return isbns;
		}

		[Test]
		public void ChooseCustomerOpensAddOrderWithThatCustomer()
		{
			string[] customers=null;
			string shown=null;
			Customers(c =>
			{
				customers=Ui.Items(c,"listBox1");
				// With nothing selected this click gives only a message and opens no dialog.
				Ui.Click(c,"butAddOrder");
				Ui.Get<ListBox>(c,"listBox1").SelectedIndex=1;
				Ui.OnDialog(o => { shown=Ui.Text(o,"customerID")+"|"+Ui.Text(o,"customername"); o.Close(); });
				Ui.Click(c,"butAddOrder");
				c.Close();
			});
			Assert.AreEqual(new[]{"C1  张三","C2  李四"},customers);
			Assert.AreEqual(new[]{"请先选择一位客户!"},Ui.Messages);
			// Dialogs records form names in opening order; message boxes are not included.
			Assert.AreEqual(new[]{"Form_Customer","Form_Customer_AddOrder"},Ui.Dialogs);
			Assert.AreEqual("C2|李四",shown);
		}

		[Test]
		public void ChooseBookHandsBackIsbnNameAndPrice()
		{
			string[] isbns=null;
			string chosen=null,cancelled=null;
			AddOrder(0,o =>
			{
				isbns=PickBook(o,1,"butCommit");
				// BOOKPRICE is read through the type, so it is static and stays set beyond the
				// picker dialog.
				chosen=Ui.Text(o,"bookISBN")+"|"+Ui.Text(o,"bookname")+"|"+Form_Customer_AddOrder_SelectBook.BOOKPRICE;
				// Leaving the picker with its exit button clears ISBN, name and price, even though
				// a book had been chosen before.
				PickBook(o,1,"butExit");
				cancelled=Ui.Text(o,"bookISBN")+"|"+Ui.Text(o,"bookname")+"|"+Form_Customer_AddOrder_SelectBook.BOOKPRICE;
				o.Close();
			});
			Assert.AreEqual(new[]{"1-A","9-B"},isbns);
			Assert.AreEqual("9-B|书B|20",chosen);
			Assert.AreEqual("||",cancelled);
		}

		[Test]
		public void PlaceOrderInsertsOneRow()
		{
			bool closed=false;
			AddOrder(1,o =>
			{
				Ui.Type(o,"orderID","D1");
				PickBook(o,0,"butCommit");
				Ui.Type(o,"orderquantity","3");
				Ui.Click(o,"butCommit");
				Ui.Click(o,"butExit");
				closed=!o.Visible;
			});
			Assert.AreEqual(new[]{"提交成功!"},Ui.Messages);
			// The row holds order D1, customer C2 (list index 1), book 1-A, today's date, 31.5 = 3
			// × 10.5, quantity 3, and "0".
			Assert.AreEqual(new[]{"D1|C2|1-A|"+DateTime.Now.ToString("yyyyMMdd")+"|31.5|3|0"},Ui.Query("select * from 客户订单信息表"));
			Assert.IsTrue(closed);
		}

		[Test]
		public void PlaceOrderRejectsBadQuantityMissingBookAndUsedId()
		{
			Ui.Insert("客户订单信息表","D1","C1","1-A","20260101",10.5,1,"0");
			string cleared=null;
			// The static book fields outlive that dialog, so the next dialog must still demand its
			// own pick.
			AddOrder(0,o => { PickBook(o,0,"butCommit"); o.Close(); });	// 前一个对话框选过书，这一个没有
			AddOrder(0,o =>
			{
				Ui.Type(o,"orderID","D1");
				// "2.5" fails the integer check. "2" then fails because no book is chosen.
				// Finally, picking 9-B reaches the insert, which breaks the key because D1 already
				// exists.
				Ui.Type(o,"orderquantity","2.5");
				Ui.Click(o,"butCommit");
				Ui.Type(o,"orderquantity","2");
				Ui.Click(o,"butCommit");
				PickBook(o,1,"butCommit");
				Ui.Click(o,"butCommit");
				// Both boxes are expected to be empty after the failed insert.
				cleared=Ui.Text(o,"orderID")+Ui.Text(o,"orderquantity");
				o.Close();
			});
			Assert.AreEqual(3,Ui.Messages.Count);
			Assert.AreEqual("订购数量必须为整型数,提交失败!",Ui.Messages[0]);
			Assert.AreEqual("请先选择一本书!",Ui.Messages[1]);
			StringAssert.Contains("constraint",Ui.Messages[2]);
			Assert.AreEqual("",cleared);
			Assert.AreEqual(1,Ui.Query("select * from 客户订单信息表").Count);
		}
	}
}
