using WebFormsMvp;
using DotNetNuke.UI.UserControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using DotNetNuke.Web.Mvp;

namespace IxvaRo.Modules.TestDrivenDNNModule 
{
public partial class ViewTestDrivenDNNModule
{
    protected DataList lstContent;
}
}
