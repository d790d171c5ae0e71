/*
 * Models the two views hold: the list's items with whether the user may edit them, and the single
 * item being edited.
 */
using System.Collections.Generic;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    public class ViewTestDrivenDNNModuleModel
    {
        public bool IsEditable { get; set; }

        public List<TestDrivenDNNModuleInfo> TestDrivenDNNModules { get; set; }
    }

    public class EditTestDrivenDNNModuleModel
    {
        public TestDrivenDNNModuleInfo Item { get; set; }
    }
}
