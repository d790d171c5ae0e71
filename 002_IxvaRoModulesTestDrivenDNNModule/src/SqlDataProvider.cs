/*
 * Each method calls the stored routine of its own name through DataProvider.Instance(), passing
 * its arguments in order. Reads hand the IDataReader back to the caller.
 */
using System;
using System.Data;
using DotNetNuke.Data;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    /// <summary>
    /// Runs the module's stored routines (TestDrivenDNNModule.sql) through the host's data provider.
    /// </summary>
    public class SqlDataProvider
    {
        public IDataReader GetTestDrivenDNNModules(int moduleId)
        {
            return DataProvider.Instance().ExecuteReader("GetTestDrivenDNNModules", moduleId);
        }

        /// <summary>
        /// Item routines take the module ID together with the item ID, so an item ID from another
        /// module finds no row.
        /// </summary>
        public IDataReader GetTestDrivenDNNModule(int moduleId, int itemId)
        {
            return DataProvider.Instance().ExecuteReader("GetTestDrivenDNNModule", moduleId, itemId);
        }

        public int AddTestDrivenDNNModule(int moduleId, string content, int userId)
        {
            // The add routine's scalar result is the new item's ID, converted to int.
            return Convert.ToInt32(DataProvider.Instance().ExecuteScalar("AddTestDrivenDNNModule", moduleId, content, userId));
        }

        public void UpdateTestDrivenDNNModule(int moduleId, int itemId, string content, int userId)
        {
            DataProvider.Instance().ExecuteNonQuery("UpdateTestDrivenDNNModule", moduleId, itemId, content, userId);
        }

        public void DeleteTestDrivenDNNModule(int moduleId, int itemId)
        {
            DataProvider.Instance().ExecuteNonQuery("DeleteTestDrivenDNNModule", moduleId, itemId);
        }
    }
}
