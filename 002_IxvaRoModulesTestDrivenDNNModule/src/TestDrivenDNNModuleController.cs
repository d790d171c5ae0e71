/*
 * Maps between TestDrivenDNNModuleInfo objects and the SqlDataProvider routines. Reads turn the
 * returned reader into items with CBO.FillCollection or CBO.FillObject, and writes unpack an item
 * into the routine's positional arguments.
 */
using System.Collections.Generic;
using DotNetNuke.Common.Utilities;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    /// <summary>
    /// Fills the module's items from the data provider's readers.
    /// </summary>
    public class TestDrivenDNNModuleController : ITestDrivenDNNModuleController
    {
        /// <summary>
        /// Inside this class, DataProvider names this SqlDataProvider field, not the
        /// DotNetNuke.Data class of the same name.
        /// </summary>
        private readonly SqlDataProvider DataProvider;

        public TestDrivenDNNModuleController(SqlDataProvider dataProvider)
        {
            DataProvider = dataProvider;
        }

        public List<TestDrivenDNNModuleInfo> GetTestDrivenDNNModules(int ModuleId)
        {
            return CBO.FillCollection<TestDrivenDNNModuleInfo>(DataProvider.GetTestDrivenDNNModules(ModuleId));
        }

        public TestDrivenDNNModuleInfo GetTestDrivenDNNModule(int ModuleId, int ItemId)
        {
            // When the module and item IDs match no row, the result is null, as the delete and
            // cross-module tests expect.
            return CBO.FillObject<TestDrivenDNNModuleInfo>(DataProvider.GetTestDrivenDNNModule(ModuleId, ItemId));
        }

        public int AddTestDrivenDNNModule(TestDrivenDNNModuleInfo objTestDrivenDNNModule)
        {
            // Only ModuleId, Content and CreatedByUser are sent, and the returned value is the new
            // ItemId.
            return DataProvider.AddTestDrivenDNNModule(objTestDrivenDNNModule.ModuleId, objTestDrivenDNNModule.Content, objTestDrivenDNNModule.CreatedByUser);
        }

        public void UpdateTestDrivenDNNModule(TestDrivenDNNModuleInfo objTestDrivenDNNModule)
        {
            // The item's CreatedByUser is passed as the routine's user ID.
            DataProvider.UpdateTestDrivenDNNModule(objTestDrivenDNNModule.ModuleId, objTestDrivenDNNModule.ItemId, objTestDrivenDNNModule.Content, objTestDrivenDNNModule.CreatedByUser);
        }

        public void DeleteTestDrivenDNNModule(int ModuleId, int ItemId)
        {
            DataProvider.DeleteTestDrivenDNNModule(ModuleId, ItemId);
        }
    }
}
