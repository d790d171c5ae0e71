using System;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    /// <summary>
    /// One content item of a module instance.
    /// </summary>
    public class TestDrivenDNNModuleInfo
    {
        public TestDrivenDNNModuleInfo()
        {
        }

        public TestDrivenDNNModuleInfo(int moduleId, int userId)
        {
            ModuleId = moduleId;
            CreatedByUser = userId;
        }

        public int ModuleId { get; set; }

        public int ItemId { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// Content as the list shows it, formatted by the "template" setting when there is one.
        /// </summary>
        public string DisplayContent { get; set; }

        public int CreatedByUser { get; set; }

        public string CreatedByUserName { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
