namespace 图书管理系统
{
	/// <summary>
	/// STR 的摘要说明：字符串处理。
	/// </summary>
	public class STR
	{
		// 公有函数add0(string str)
		// 作用：一位数的月或日前补0（"5"返回"05"，"12"不变）
		public static string add0(string str)
		{
			if(str.Length==1)
				return "0"+str;
			return str;
		}
	}
}
