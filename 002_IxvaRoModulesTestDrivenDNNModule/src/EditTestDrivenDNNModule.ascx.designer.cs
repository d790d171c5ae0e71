using WebFormsMvp;
using DotNetNuke.UI.UserControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using DotNetNuke.Web.Mvp;

namespace IxvaRo.Modules.TestDrivenDNNModule 
{
public partial class EditTestDrivenDNNModule
{
    protected UserControl lblContent;
    protected TextEditor txtContent;
    protected RequiredFieldValidator valContent;
    protected LinkButton cmdUpdate;
    protected LinkButton cmdCancel;
    protected LinkButton cmdDelete;
    protected ModuleAuditControl ctlAudit;
}
}
