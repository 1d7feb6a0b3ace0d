using System.Data;

namespace LORVIRA.Wiser.DataAccess.Util
{
	/// <summary>
	/// Parameter helpers on commands.
	/// </summary>
	public static class DbCommandExtensions
	{
		/// <summary>
		/// Adds an Int32 input parameter.
		/// </summary>
		public static void addIntInputParameter(this IDbCommand command, string name, int value)
		{
			IDbDataParameter param = command.CreateParameter();
			param.ParameterName = name;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			param.Value = value;
			command.Parameters.Add(param);
		}
	}
}
