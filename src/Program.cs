/*
 * Runs the message loop with Form_Main as the main window.
 */
namespace 图书管理系统
{
	using System;
	using System.Windows.Forms;

	public class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form_Main());
		}
	}
}
