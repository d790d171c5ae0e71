/*
 * Views that the module's presenters drive: the list view carries only its model, while the edit
 * view also shows or hides delete and audit and raises Cancel, Delete and Save, the last with the
 * edited item.
 */
using System;
using DotNetNuke.Web.Mvp;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    public interface IViewTestDrivenDNNModule : IModuleView<ViewTestDrivenDNNModuleModel>
    {
    }

    public interface IEditTestDrivenDNNModule : IModuleView<EditTestDrivenDNNModuleModel>
    {
        void ShowAuditControl(bool show);

        void ShowDeleteButton(bool show);

        event EventHandler Cancel;

        event EventHandler<UIEventArgs<TestDrivenDNNModuleInfo>> Save;

        event EventHandler Delete;
    }
}
