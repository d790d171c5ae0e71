/*
 * Code-behind for the edit form that turns button clicks into the Cancel, Save and Delete events
 * its presenter subscribes to. OnInit attaches the three LinkButton handlers after base
 * initialisation. Each handler then raises the matching event if a subscriber is attached, and
 * does nothing otherwise. Save carries a newly built item holding only the editor's text, so
 * whoever handles the event must fill in the identifiers and other fields. ShowDeleteButton and
 * ShowAuditControl let the presenter toggle those controls without touching them directly.
 */
using System;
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
using DotNetNuke.Security;
using DotNetNuke.Security.Permissions;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.UI.Skins;
using DotNetNuke.UI.UserControls;
using DotNetNuke.Web.Mvp;
using WebFormsMvp;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    [PresenterBinding(typeof(EditTestDrivenDNNModulePresenter))]
    public partial class EditTestDrivenDNNModule : ModuleView<EditTestDrivenDNNModuleModel>,
                                                   IEditTestDrivenDNNModule
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The handlers are attached on every request, postbacks included, so a clicked
            // button's event reaches its handler.
            cmdUpdate.Click += new EventHandler(cmdUpdate_Click);
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            cmdDelete.Click += new EventHandler(cmdDelete_Click);
        }

        #region IEditTestDrivenDNNModule Members

        public void ShowAuditControl(bool show)
        {
            ctlAudit.Visible = show;
        }

        public void ShowDeleteButton(bool show)
        {
            cmdDelete.Visible = show;
        }

        public event EventHandler Cancel;
        public event EventHandler<UIEventArgs<TestDrivenDNNModuleInfo>> Save;
        public event EventHandler Delete;

        protected void cmdCancel_Click(Object sender, EventArgs e)
        {
            EventHandler handler = Cancel;
            if ((handler != null))
            {
                handler(this, e);
            }
        }

        protected void cmdUpdate_Click(Object sender, EventArgs e)
        {
            // A new object replaces any item the presenter loaded earlier, so only Content comes
            // from the form. For example, a previously loaded ItemId of 7 is not carried over and
            // must be set again by the Save subscriber.
            Model.Item = new TestDrivenDNNModuleInfo();
            Model.Item.Content = txtContent.Text;

            EventHandler<UIEventArgs<TestDrivenDNNModuleInfo>> handler = Save;
            if (handler != null)
            {
                handler(this, new UIEventArgs<TestDrivenDNNModuleInfo>(Model.Item));
            }
        }

        protected void cmdDelete_Click(Object sender, EventArgs e)
        {
            EventHandler handler = Delete;
            if ((handler != null))
            {
                handler(this, e);
            }
        }
        #endregion
    }
}
