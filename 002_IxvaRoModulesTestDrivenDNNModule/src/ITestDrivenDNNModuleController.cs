/*
 * Declares the data operations on module items: listing one module's items, fetching or deleting a
 * single item by module and item id, adding an item, and updating one.
 */
using System.Web;
using System.Collections.Generic;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    public interface ITestDrivenDNNModuleController
    {
        List<TestDrivenDNNModuleInfo> GetTestDrivenDNNModules(int ModuleId);
        TestDrivenDNNModuleInfo GetTestDrivenDNNModule(int ModuleId, int ItemId);
        int AddTestDrivenDNNModule(TestDrivenDNNModuleInfo objTestDrivenDNNModule);
        void UpdateTestDrivenDNNModule(TestDrivenDNNModuleInfo objTestDrivenDNNModule);
        void DeleteTestDrivenDNNModule(int ModuleId, int ItemId);
    }
}
