// 替身：Windows 以外没有 Jet OLE DB 提供程序（Microsoft.Jet.OLEDB.4.0）。
// 这里只写出 SQL.cs 调用的成员，每条语句都交给 SQLite（Mono.Data.Sqlite）执行，
// 连接字符串中 Data Source 所指的文件按 SQLite 数据库打开。
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection conn;
		internal OleDbDataReader reader;

		public OleDbConnection(string connectionString)
		{
			string file="";
			foreach(string part in connectionString.Split(';'))
			{
				int i=part.IndexOf('=');
				if(i>0 && part.Substring(0,i).Trim().ToLower()=="data source")
					file=part.Substring(i+1).Trim();
			}
			conn=new SqliteConnection("Data Source="+file+";FailIfMissing=True");
		}

		public void Open()
		{
			conn.Open();
		}

		// 关闭连接时结束仍打开的读取器（SQL.cs 从不关闭读取器）
		public void Close()
		{
			if(reader!=null)
				reader.Close();
			reader=null;
			conn.Close();
		}
	}

	public class OleDbCommand
	{
		public OleDbConnection Connection { get; set; }
		public string CommandText { get; set; }

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand cmd=new SqliteCommand(CommandText,Connection.conn);
			// In this stub a second ExecuteReader replaces the stored reader without a check,
			// whereas the real OleDbCommand throws while another reader is open on the connection.
			Connection.reader=new OleDbDataReader(cmd);
			return Connection.reader;
		}

		public int ExecuteNonQuery()
		{
			using(SqliteCommand cmd=new SqliteCommand(CommandText,Connection.conn))
				return cmd.ExecuteNonQuery();
		}
	}

	public class OleDbDataReader
	{
		private SqliteCommand cmd;
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteCommand cmd)
		{
			this.cmd=cmd;
			reader=cmd.ExecuteReader();
		}

		public int FieldCount { get { return reader.FieldCount; } }
		public object this[int i] { get { return reader[i]; } }

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
			cmd.Dispose();
		}
	}
}
