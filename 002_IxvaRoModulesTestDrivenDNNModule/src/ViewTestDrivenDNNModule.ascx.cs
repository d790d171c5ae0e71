/*
 * Display control that lists the module's items and offers an Add Content action. The presenter
 * fills Model.TestDrivenDNNModules during its initialisation. Page_Load, attached to Load in the
 * constructor, then binds that list to the DataList lstContent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.UI.Skins;
using DotNetNuke.UI.UserControls;
using DotNetNuke.Web.Mvp;
using WebFormsMvp;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    [PresenterBinding(typeof(ViewTestDrivenDNNModulePresenter))]
    public partial class ViewTestDrivenDNNModule : ModuleView<ViewTestDrivenDNNModuleModel>,
                                                   IActionable,
                                                   IViewTestDrivenDNNModule
    {
        #region Event Handlers

        private void Page_Load(Object sender, EventArgs e)
        {
            // Binding runs on every load, postbacks included, so the list always shows what the
            // presenter put in the model for this request.
            lstContent.DataSource = Model.TestDrivenDNNModules;
            lstContent.DataBind();
        }
        #endregion

        #region IActionable Members

        public DotNetNuke.Entities.Modules.Actions.ModuleActionCollection ModuleActions
        {
            get
            {
                ModuleActionCollection Actions = new ModuleActionCollection();
                // Adds a single action linking to the module's edit URL without an ItemId, which
                // the edit presenter treats as creating a new item. The action requires Edit
                // access.
                Actions.Add(this.ModuleContext.GetNextActionID(),
                            Localization.GetString(ModuleActionType.AddContent, this.LocalResourceFile),
                            ModuleActionType.AddContent,
                            "",
                            "",
                            this.ModuleContext.EditUrl(),
                            false,
                            DotNetNuke.Security.SecurityAccessLevel.Edit,
                            true,
                            false);
                return Actions;
            }
        }
        #endregion

        public ViewTestDrivenDNNModule ()
        {
            Load += new EventHandler(Page_Load);
        }
    }
}
