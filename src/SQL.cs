/*
 * Wraps one OleDb connection and keeps the last select's result in rows, a row-by-column object
 * array, plus a row cursor. ExecuteSQL sends commands starting with select to Select and all
 * others to NonQuery, opening and closing the connection around each call. Select runs its query
 * three times: to count rows, to count columns, then to copy the values into rows. After any
 * non-query, the last successful select is re-run so rows reflects the change.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace 图书管理系统
{
	/// <summary>
	/// SQL 的摘要说明。
	/// </summary>
	public class SQL               
	{
		private OleDbConnection myConn;                  
		private OleDbCommand myCmd;                      
		private OleDbDataReader myDataReader;            
		private int position;
		public Object[,] rows;
		// 上一次的查询语句。用于在插入后重新查询用。
		private string lastSelect;

		//构造函数
		public SQL( string connectionString )
		{
			myConn=new OleDbConnection(connectionString);      
			myCmd= new OleDbCommand();     
			myCmd.Connection=myConn;       
			myDataReader=null;      
			position=0;    
			// An empty 0x0 array lets callers use GetLength(0) before any query.
			rows=new object[0,0];     
			lastSelect="";
		}     

		// 私有函数GetColumnNumber(string commandText)     
		// 作用：获取查询结果的结果集中列的数目（比如select name,ID from xx,则返回2)    
		// 参数：传入的SQL语句  
		private int GetColumnNumber(string commandText)     
		{     
			try    
			{     
				myConn.Open();     
				myCmd.CommandText=commandText;     
				myDataReader=myCmd.ExecuteReader();     
				return myDataReader.FieldCount;     
			}     
			catch     
			{     
				return -1;     
			}     
			finally     
			{     
				myConn.Close();     
			}      
		}     

		// 私有函数GetRowNumber(string commandText)     
		// 作用：获取查询结果的结果集中行的数目
		// 参数：传入的SQL语句  
		private int GetRowNumber(string commandText)     
		{     
			try     
			{     
				myConn.Open();  
				myCmd.CommandText=commandText;    
				myDataReader=myCmd.ExecuteReader();        
				int rowNumber=0;       
				while(myDataReader.Read())     
					rowNumber++;     
				return rowNumber;     
			}     
			catch     
			{     
				return -1;     
			}     
			finally     
			{    
				myConn.Close();     
			}   
		}      

		// 私有函数Select(string commandText)      
		// 作用：执行select语句                
		// 参数：传入的SQL语句  
		private bool Select(string commandText)  
		{   
			position=0;    
			int currentRow=0;    
			int currentColumn=0;     
			int rowNumber=GetRowNumber(commandText);
			int columnNumber=GetColumnNumber(commandText);
			// A -1 count from a failed query becomes 0, giving an empty array. rows is replaced
			// before the read, so a failed select still discards the old result.
			rows=new object[Math.Max(rowNumber,0),Math.Max(columnNumber,0)];
			try   
			{        
				myConn.Open();     
				myCmd.CommandText=commandText;  
				myDataReader=myCmd.ExecuteReader(); 
				while(myDataReader.Read())
				{      
					for(currentColumn=0;currentColumn<columnNumber;currentColumn++)      
						rows[currentRow,currentColumn]=myDataReader[currentColumn];
					currentRow++;      
				}  
				// Saved only on success, so ExecuteSQL re-runs the last select that worked.
				lastSelect=commandText;
				return true;
			}        
			catch     
			{      
				return false;      
			}     
			finally
			{        
				myConn.Close();
			}     
		}     

		// 私有函数NonQuery(string commandText)     
		// 作用：执行非查询语句（insert,update,delete）     
		// 参数：传入的SQL语句  
		private bool NonQuery(string commandText)
		{    
			try     
			{      
				myConn.Open();     
				myCmd.CommandText=commandText;      
				myCmd.ExecuteNonQuery();    
				return true;    
			}     
			catch(Exception e)     
			{ 
				// The error is shown here, so callers only see false.
				MessageBox.Show(e.Message);
				myConn.Close();    
				return false;    
			}   
			finally    
			{     
				myConn.Close();
			}   
		}     
		// 私有函数:去除前端空格
		private string trimSpace(string str)
		{
			// The string needs a non-space character; an empty or all-space string makes Substring
			// throw.
			while(str.Substring(0,1)==" ")
				str=str.Substring(1);
			return str;
		}

		// 公有函数ExecuteSQL(string commandText)
		// 作用：关于数据库的操作函数（服务于其它数据操作模块）
		// 参数：传入的SQL语句  
		public bool ExecuteSQL(string commandText)    
		{     
			commandText=trimSpace(commandText);	
			// Only the first six characters decide, in any letter case, so a command shorter than
			// six characters throws.
			if(commandText.Substring(0,6).ToLower()=="select")     
			{
				if(Select(commandText))
					return true;
				else
					return false;
			}     
			else if(NonQuery(commandText))   
			{
				// The return value is the non-query's, whatever the re-run select returns.
				if(lastSelect!="")
					Select(lastSelect);
				return true; 
			}
			else
			{
				if(lastSelect!="")
					Select(lastSelect);
				return false;
			}
		} 

		// 公有函数pointToNext()
		// 作用：使指针向下移动一行，并返回是否移动成功
		public bool pointToNext()
		{
			// With no rows, GetLength(0)-1 is -1, so this returns false and position stays 0.
			if(position<rows.GetLength(0)-1)
			{
				position++;
				return true;
			}
			return false;
		}

		// 公有函数pointToPrev()
		// 作用：使指针向上移动一行，并返回是否移动成功
		public bool pointToPrev()
		{
			if(position>0)
			{
				position--;
				return true;
			}
			return false;
		}

		// 公有函数pointToFirst()
		// 作用：使指针向移动至第一行，并返回是否移动成功
		public bool pointToFirst()
		{
			if(rows.GetLength(0)!=0)
			{
				position=0;
				return true;
			}
			return false;
		}
		// 公有函数pointToLast()
		// 作用：使指针向移动至最后一行，并返回是否移动成功
		public bool pointToLast()
		{
			if(rows.GetLength(0)!=0)
			{
				position=rows.GetLength(0)-1;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Select resets this to 0 each time it runs.
		/// </summary>
		public int getPos()
		{
			return position;
		}

	}     
}
