/*
 * Shared helpers for the UI tests. FreshDatabase makes a new temporary directory the current
 * directory, so the forms' relative Data Source opens a new file there. It also clears the
 * recorded state and starts a single 50 ms timer. A WinForms timer ticks only inside a running
 * message loop, which includes any ShowDialog. On each tick, Answer records and closes each new
 * message box, and hands every other new modal form to the next action queued by OnDialog.
 * Reflection reads the forms' private control fields by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using NUnit.Framework;

namespace 图书管理系统
{
	// 测试助手：每个测试一个由建表脚本新建的数据库；读取窗体的私有控件；应答弹出的模式窗口
	static class Ui
	{
		public static List<string> Messages=new List<string>();	// 已关闭的 MessageBox 的文字
		public static List<string> Dialogs=new List<string>();	// 打开过的模式窗体
		/// <summary>
		/// First in, first out: each queued action goes to the next modal form that is not a
		/// message box.
		/// </summary>
		static Queue<Action<Form>> answers=new Queue<Action<Form>>();
		/// <summary>
		/// Lets each form be answered only once; it is kept for the whole run.
		/// </summary>
		static HashSet<Form> seen=new HashSet<Form>();
		static Timer timer;

		public static void FreshDatabase()
		{
			Environment.CurrentDirectory=Directory.CreateDirectory(Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString())).FullName;
			// The schema script comes from the test output directory. The appended deletes empty
			// the three tables whatever the script inserts.
			Exec(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory,"图书管理系统数据库.sql"))+
				"delete from 图书销售情况表; delete from 库存信息表; delete from 客户信息表;");
			Messages.Clear();
			Dialogs.Clear();
			answers.Clear();
			// Created only once, since the static timer persists across tests.
			if(timer==null)
			{
				timer=new Timer();
				timer.Interval=50;
				timer.Tick+=Answer;
				timer.Start();
			}
		}

		// 应答模式窗口：MessageBox 记下文字后关闭；其余窗体交给排队的动作，没有动作就关闭
		static void Answer(object sender,EventArgs e)
		{
			foreach(Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				// Skips non-modal forms, such as the main window, and forms already answered.
				if(!f.Modal || !seen.Add(f))
					continue;
				// Message boxes are recognised by a private msgbox_text field on the form's type.
				FieldInfo text=f.GetType().GetField("msgbox_text",BindingFlags.NonPublic|BindingFlags.Instance);
				if(text!=null)
				{
					Messages.Add((string)text.GetValue(f));
					f.Close();
					continue;
				}
				Dialogs.Add(f.Name);
				// BeginInvoke runs the action after this tick returns, inside the dialog's own
				// loop, so the action may open further modal dialogs. A dialog with no queued
				// action is closed so the test cannot hang.
				f.BeginInvoke(answers.Count>0 ? answers.Dequeue() : (Action<Form>)(x => x.Close()),f);
			}
		}

		// 下一个打开的模式窗体由 act 操作
		public static void OnDialog(Action<Form> act)
		{
			answers.Enqueue(act);
		}

		public static void Exec(string sql,params object[] values)
		{
			using(SqliteConnection conn=new SqliteConnection("Data Source=图书管理系统数据库.mdb"))
			{
				conn.Open();
				SqliteCommand cmd=new SqliteCommand(sql,conn);
				for(int i=0;i<values.Length;i++)
					cmd.Parameters.AddWithValue("@p"+i,values[i]);
				cmd.ExecuteNonQuery();
			}
		}

		public static void Insert(string table,params object[] values)
		{
			// For example, Insert("客户信息表","C1","张三") runs "insert into 客户信息表 values(@p0,@p1)" with
			// those two values bound.
			Exec("insert into "+table+" values("+string.Join(",",values.Select((v,i) => "@p"+i))+")",values);
		}

		// 每行各列以 | 相连
		public static List<string> Query(string sql)
		{
			List<string> rows=new List<string>();
			using(SqliteConnection conn=new SqliteConnection("Data Source=图书管理系统数据库.mdb"))
			{
				conn.Open();
				SqliteDataReader reader=new SqliteCommand(sql,conn).ExecuteReader();
				while(reader.Read())
					rows.Add(string.Join("|",Enumerable.Range(0,reader.FieldCount).Select(i => reader[i])));
			}
			return rows;
		}

		public static T Get<T>(object form,string name)
		{
			// Reads a private instance field by name; an unknown name gives null from GetField,
			// and the GetValue call then throws.
			return (T)form.GetType().GetField(name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(form);
		}

		public static void Click(Form form,string button)
		{
			Get<Button>(form,button).PerformClick();
		}

		public static void Type(Form form,string box,string text)
		{
			Get<TextBox>(form,box).Text=text;
		}

		public static string Text(Form form,string box)
		{
			return Get<TextBox>(form,box).Text;
		}

		public static string[] Items(Form form,string list)
		{
			// Cast<string> requires every item to be a string.
			return Get<ListBox>(form,list).Items.Cast<string>().ToArray();
		}

		public static Form_Main Main()
		{
			Form_Main main=new Form_Main();
			// Shown so that the window exists and is visible.
			main.Show();
			return main;
		}
	}
}
