/*
 * Static helper that hands query text or Queries lists to DB.BD and returns MySQLDataReader
 * objects, DataSets or a single string. Overloads taking a string array wrap it in a Queries
 * object first.
 */
using System;
using System.Data;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Summary description for DataBaseEx.
	/// </summary>
	public sealed class DataBaseEx
	{
		/// <summary>
		/// Private, so the class is used only through its static methods.
		/// </summary>
		private DataBaseEx()
		{
		}

		public static MySQLDriverCS.MySQLDataReader[] Query(FENLETEC.DataBase.Queries queries)
		{
			try
			{
				return DB.BD.SExQueryDRs(queries);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static MySQLDriverCS.MySQLDataReader[] Query(string[] queries)
		{
			try
			{
				return DB.BD.SExQueryDRs(new FENLETEC.DataBase.Queries(queries));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static MySQLDriverCS.MySQLDataReader Query(string query, params object[] wartosci)
		{
			try
			{
				return DB.BD.SExQueryDR(query, wartosci);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static DataSet[] QueryDs(FENLETEC.DataBase.Queries queries)
		{
			try
			{
				return DB.BD.SExQueryDSs(queries);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static DataSet[] QueryDs(string[] queries)
		{
			try
			{
				return DB.BD.SExQueryDSs(new FENLETEC.DataBase.Queries(queries));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static DataSet QueryDs(string query)
		{
			try
			{
				return DB.BD.SExQueryDS(query);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the first column of the first row as text, or an empty string when there are no
		/// rows. A DBNull cell also yields an empty string, so the two cases look the same to the
		/// caller.
		/// </summary>
		public static string QueryStr(string query)
		{
			try
			{
				DataTable result = DB.BD.SExQueryDT(query);

				if(result.Rows.Count > 0)
					return result.Rows[0][0].ToString();

				return "";
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
