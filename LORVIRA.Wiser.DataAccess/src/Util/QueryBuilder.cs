using System;
using System.Collections.Generic;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.Util
{
	/// <summary>
	/// Runs one SELECT with its parameters and turns each row into a T.
	/// </summary>
	public class QueryBuilder<T>
	{
		private string sql;
		private Dictionary<string, int> intParams = new Dictionary<string, int>();

		public QueryBuilder(string sql)
		{
			this.sql = sql;
		}

		public QueryBuilder<T> AddIntParam(string name, int value)
		{
			intParams[name] = value;
			return this;
		}

		/// <summary>
		/// One item per row, in the order the query returns them.
		/// </summary>
		public List<T> Find(Func<IDataReader, T> create)
		{
			List<T> result = new List<T>();
			IDataReader reader = null;
			IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand cmd = connection.CreateCommand())
				{
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = sql;
					foreach (KeyValuePair<string, int> param in intParams)
					{
						cmd.addIntInputParameter(param.Key, param.Value);
					}
					DbConnectionFactory.Open(connection);
					reader = cmd.ExecuteReader();
				}
				while (reader.Read())
				{
					result.Add(create(reader));
				}
			}
			catch (Exception e)
			{
				throw new DataAccessException("Error running query: " + sql, e);
			}
			finally
			{
				if (reader != null) reader.Close();
				if (connection != null) DbConnectionFactory.Close(connection);
			}
			return result;
		}
	}
}
