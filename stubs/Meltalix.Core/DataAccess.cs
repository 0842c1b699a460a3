// Stand-in for the service framework's data access: stored-procedure calls through MySql.Data and
// the readers that map a result row's columns.
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace Meltalix.Core.DataAccess
{
    public enum DbTypeEnum
    {
        MySql
    }

    public class MeltalixMySqlConnection
    {
        public MeltalixMySqlConnection(string connectionString, DbTypeEnum dbType)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; }
    }

    public static class MeltalixMySqlHelper
    {
        public static int ExecuteNonQuery(MeltalixMySqlConnection connection, CommandType commandType, string commandText, params MySqlParameter[] parameters)
        {
            using (var conn = new MySqlConnection(connection.ConnectionString))
            using (var command = CreateCommand(conn, commandType, commandText, parameters))
            {
                conn.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static DataSet GetDataSet(MeltalixMySqlConnection connection, CommandType commandType, string commandText, params MySqlParameter[] parameters)
        {
            using (var conn = new MySqlConnection(connection.ConnectionString))
            using (var command = CreateCommand(conn, commandType, commandText, parameters))
            using (var adapter = new MySqlDataAdapter(command))
            {
                var dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        private static MySqlCommand CreateCommand(MySqlConnection conn, CommandType commandType, string commandText, MySqlParameter[] parameters)
        {
            var command = new MySqlCommand(commandText, conn) { CommandType = commandType };
            command.Parameters.AddRange(parameters);
            return command;
        }
    }

    /// <summary>Readers of one column of a result row; a NULL gives the type's default.</summary>
    public class DalBase
    {
        public static string GetString(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? null : Convert.ToString(row[column]);
        }

        public static long GetLong(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToInt64(row[column]);
        }

        public static int GetInt(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToInt32(row[column]);
        }

        public static double GetDouble(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToDouble(row[column]);
        }

        public static bool GetBool(DataRow row, string column)
        {
            return row[column] != DBNull.Value && Convert.ToBoolean(row[column]);
        }

        public static DateTime GetDateTime(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? default(DateTime) : Convert.ToDateTime(row[column]);
        }
    }
}
