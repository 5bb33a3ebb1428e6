/*
 * Drives Form_BuyAndSale the way a user would: each test fills the sales table, opens the main
 * window, presses its sales button, and then presses the embedded form's buttons. Results are read
 * back from the ISBN, date and quantity list boxes. SetUp gives each test a new empty database.
 * TearDown disposes the main window, and with it the embedded forms it holds as child controls.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace 图书管理系统
{
	// 图书销售情况：主窗口的“图书销售情况”按钮把 Form_BuyAndSale 嵌入主窗口
	public class BuyAndSaleTests
	{
		/// <summary>
		/// Set only by Open, which every test calls before TearDown disposes it.
		/// </summary>
		Form_Main main;

		[SetUp]
		public void SetUp()
		{
			Ui.FreshDatabase();
		}

		[TearDown]
		public void TearDown()
		{
			main.Dispose();
		}

		Form_BuyAndSale Open()
		{
			main=Ui.Main();
			Ui.Click(main,"butBuyAndSale");
			// Single holds because this is the first click, so exactly one embedded form exists.
			return main.Controls.OfType<Form_BuyAndSale>().Single();
		}

		// 三个列表的各行以 | 相连
		static string[] Shown(Form form)
		{
			string[] isbn=Ui.Items(form,"listBox1"),date=Ui.Items(form,"listBox2"),quantity=Ui.Items(form,"listBox3");
			// Pairs the lists by index, so sale "A" dated 20250101 with quantity 3 becomes
			// "A|20250101|3"; all three lists must be the same length.
			return isbn.Select((s,i) => s+"|"+date[i]+"|"+quantity[i]).ToArray();
		}

		static void Range(Form form,string min,string max)
		{
			Ui.Type(form,"Min",min);
			Ui.Type(form,"Max",max);
			Ui.Click(form,"butSearch");
		}

		[Test]
		public void OpenListsEverySaleAndSaysWhenNoneMatch()
		{
			Ui.Insert("图书销售情况表","A","20250101",3);
			Ui.Insert("图书销售情况表","B","20260101",5);
			Form form=Open();
			Assert.IsTrue(form.Visible);
			// Opening the form lists every sale without any filter.
			Assert.AreEqual(new[]{"A|20250101|3","B|20260101|5"},Shown(form));
			// No sale has a quantity from 100 to 200, so the no-result message appears and the
			// lists are empty.
			Range(form,"100","200");
			Assert.AreEqual(new[]{"无符合查询条件的结果!"},Ui.Messages);
			Assert.IsEmpty(Shown(form));
			// 数据库文件不在时，查询失败也只显示空列表
			File.Delete("图书管理系统数据库.mdb");
			// The second click adds a new embedded form, and its query runs against a file that no
			// longer exists.
			Ui.Click(main,"butBuyAndSale");
			Assert.AreEqual(new[]{"无符合查询条件的结果!","无符合查询条件的结果!"},Ui.Messages);
			// Last selects the new instance, since the first one is still in Controls.
			Assert.IsEmpty(Shown(main.Controls.OfType<Form_BuyAndSale>().Last()));
		}

		[Test]
		public void SortButtonsOrderTheLastQuery()
		{
			Ui.Insert("图书销售情况表","B","20260301",9);
			Ui.Insert("图书销售情况表","C","20250101",1);
			Ui.Insert("图书销售情况表","A","20260102",5);
			Form form=Open();
			Ui.Click(form,"butISBN");
			Assert.AreEqual(new[]{"A|20260102|5","B|20260301|9","C|20250101|1"},Shown(form));
			Ui.Click(form,"butsaletime");
			Assert.AreEqual(new[]{"C|20250101|1","A|20260102|5","B|20260301|9"},Shown(form));
			// Range 2..9 keeps A (5) and B (9) and drops C (1); the quantity sort that follows
			// orders only that filtered result.
			Range(form,"2","9");
			Ui.Click(form,"butsalequantity");
			Assert.AreEqual(new[]{"A|20260102|5","B|20260301|9"},Shown(form));
		}

		[Test]
		public void PeriodButtonsShowQuarterYearAndAll()
		{
			DateTime now=DateTime.Now;
			string thisQuarter=now.ToString("yyyyMMdd");
			// (month+5)%12+1 is six months away within the same year; for March, (3+5)%12+1 = 9.
			// That date is therefore always in this year but never in this quarter.
			string otherQuarter=new DateTime(now.Year,(now.Month+5)%12+1,1).ToString("yyyyMMdd");
			string lastYear=now.AddYears(-1).ToString("yyyyMMdd");
			Ui.Insert("图书销售情况表","A",thisQuarter,1);
			Ui.Insert("图书销售情况表","B",otherQuarter,2);
			Ui.Insert("图书销售情况表","C",lastYear,3);
			Form form=Open();
			Ui.Click(form,"butThisQuarter");
			Assert.AreEqual(new[]{"A|"+thisQuarter+"|1"},Shown(form));
			Ui.Click(form,"butThisYear");
			Assert.AreEqual(new[]{"A","B"},Ui.Items(form,"listBox1"));
			Ui.Click(form,"butAll");
			Assert.AreEqual(new[]{"A","B","C"},Ui.Items(form,"listBox1"));
		}

		[Test]
		public void QuantityRangeIncludesBothEnds()
		{
			Ui.Insert("图书销售情况表","A","20260101",1);
			Ui.Insert("图书销售情况表","B","20260101",2);
			Ui.Insert("图书销售情况表","C","20260101",5);
			Ui.Insert("图书销售情况表","D","20260101",6);
			Form form=Open();
			// Quantities 2 and 5 sit on the bounds and are kept; 1 and 6 are dropped.
			Range(form,"2","5");
			Assert.AreEqual(new[]{"B","C"},Ui.Items(form,"listBox1"));
		}

		[Test]
		public void QuantityRangeRejectsBadValues()
		{
			Ui.Insert("图书销售情况表","A","20260101",1);
			Form form=Open();
			// "x" is not a number, and 9 over 3 has the minimum above the maximum. Neither query
			// runs, so the list still shows the rows from opening.
			Range(form,"x","5");
			Range(form,"9","3");
			Assert.AreEqual(new[]{"数值格式不正确!","最小值应小于或等于最大值!"},Ui.Messages);
			Assert.AreEqual("",Ui.Text(form,"Min")+Ui.Text(form,"Max"));
			Assert.AreEqual(new[]{"A"},Ui.Items(form,"listBox1"));
		}
	}
}
