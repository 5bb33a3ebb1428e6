/*
 * Checks the SQL class against a new database holding two customers, reached through the OleDb
 * stub backed by SQLite. The tests cover how rows is filled after a select and after an insert,
 * that a failing statement returns false, and how the row cursor moves. A small test of STR.add0
 * follows.
 */
using NUnit.Framework;

namespace 图书管理系统
{
	// SQL 类经 OleDb 替身访问数据库
	public class SqlTests
	{
		SQL sql;

		[SetUp]
		public void SetUp()
		{
			Ui.FreshDatabase();
			Ui.Insert("客户信息表","C1","张三");
			Ui.Insert("客户信息表","C2","李四");
			sql=new SQL(@"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=图书管理系统数据库.mdb");
		}

		[Test]
		public void SelectFillsRowsAndInsertReselects()
		{
			// The leading space checks that a select is still treated as a query.
			Assert.IsTrue(sql.ExecuteSQL(" select * from 客户信息表 order by customerID"));
			Assert.AreEqual(new object[,]{{"C1","张三"},{"C2","李四"}},sql.rows);
			Assert.IsTrue(sql.ExecuteSQL("insert into 客户信息表 values('C0','王五')"));
			// After the insert, rows is expected to hold the whole table with C0 first.
			Assert.AreEqual(new object[,]{{"C0","王五"},{"C1","张三"},{"C2","李四"}},sql.rows);
		}

		[Test]
		public void InsertBreakingPrimaryKeyReturnsFalse()
		{
			// The duplicate key C1 makes the insert fail. The error text, which contains SQLite's
			// "constraint", is expected as a message, and the table stays unchanged.
			Assert.IsFalse(sql.ExecuteSQL("insert into 客户信息表 values('C1','王五')"));
			StringAssert.Contains("constraint",Ui.Messages[0]);
			Assert.AreEqual(new[]{"C1|张三","C2|李四"},Ui.Query("select * from 客户信息表"));
		}

		[Test]
		public void CursorStaysWithinRows()
		{
			// Before any query there are no rows, so the cursor moves fail.
			Assert.IsFalse(sql.pointToFirst());
			Assert.IsFalse(sql.pointToLast());
			sql.ExecuteSQL("select * from 客户信息表");
			// Two rows give positions 0 and 1; moving before 0 or past 1 returns false and leaves
			// the position as it was.
			Assert.IsFalse(sql.pointToPrev());
			Assert.IsTrue(sql.pointToNext());
			Assert.IsFalse(sql.pointToNext());
			Assert.AreEqual(1,sql.getPos());
			Assert.IsTrue(sql.pointToFirst());
			Assert.AreEqual(0,sql.getPos());
			Assert.IsTrue(sql.pointToLast());
			Assert.IsTrue(sql.pointToPrev());
			Assert.AreEqual(0,sql.getPos());
		}
	}

	// 日期 yyyyMMdd 中的月、日补足两位
	public class StrTests
	{
		[Test]
		public void Add0PadsOneDigitOnly()
		{
			Assert.AreEqual("05",STR.add0("5"));
			Assert.AreEqual("12",STR.add0("12"));
		}
	}
}
