/*
 * Runs a given SqlCommand on a connection opened from the configured connection string, fills its
 * result set into a new DataTable, and disposes the connection on return.
 */
using System.Data.SqlClient;
using System.Data;

namespace SQLSPPerformanceComparison
{
    class SQLServerUtility
    {
        public static DataTable GetADataTable(SqlCommand cmd)
        {
            using SqlConnection conn = new SqlConnection();
                conn.ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["SQLServerConnectionString"];
                cmd.Connection = conn;
                // A timeout of zero lets long-running queries go without limit.
                cmd.CommandTimeout = 0;
                conn.Open();

                DataTable ds = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();

                da.SelectCommand = cmd;                
                da.Fill(ds);  
                
                return ds;
        }
    }
}
