using System.Web.UI;
using System.Web.UI.WebControls;

namespace IxvaRo.Modules.TestDrivenDNNModule 
{
public partial class Settings
{
    protected UserControl lblTemplate;
    protected TextBox txtTemplate;
}
}
