/*
 * Builds, once per process, an in-memory table of test rows with ID, Name and Score, where the row
 * count comes from configuration. GetInstance creates the table on its first call and returns that
 * same table on every later call.
 */
using System;
using System.Data;

namespace SQLSPPerformanceComparison
{
    class DataSourceToUpload : DataTable
    {
        static DataSourceToUpload _thisInstance;

        private DataSourceToUpload()
        {
            // A missing setting converts to zero and gives an empty table; a non-numeric one
            // throws FormatException.
            int NumberOfRows = System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["NoOfRowsOfDataInTheTest"]);
            Columns.Add("ID", System.Type.GetType("System.Int32"));
            Columns.Add("Name", System.Type.GetType("System.String"));
            Columns.Add("Score", System.Type.GetType("System.Int32"));
            Random _RandomNumberGenerator = new Random();
            for(int i=1; i<=NumberOfRows; i++)
            {
                DataRow Row = NewRow();                
                Rows.Add(Row);
                Row["ID"] = i;
                Row["Name"] = "Student Name No. " + i.ToString();
                // Score is a double from 60 up to 100, stored in an Int32 column.
                Row["Score"] = 60 + _RandomNumberGenerator.NextDouble() * 40;
            }
        }

        public static DataSourceToUpload GetInstance()
        {
            if (_thisInstance == null)
            {
                _thisInstance = new DataSourceToUpload();
            }
            return _thisInstance;
        }
    }
}
