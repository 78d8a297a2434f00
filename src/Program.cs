/*
 * Prints the rows of DataSourceToUpload.GetInstance(), then runs each command-line argument as SQL
 * text and prints the rows of the table it returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SQLSPPerformanceComparison
{
    class Program
    {
        static void Main(string[] args)
        {
            Print(DataSourceToUpload.GetInstance());
            foreach (string sql in args)
            {
                Print(SQLServerUtility.GetADataTable(new SqlCommand(sql)));
            }
        }

        static void Print(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                // Writes one line per row, with the cells separated by tabs in column order.
                Console.WriteLine(string.Join("\t", row.ItemArray));
            }
        }
    }
}
