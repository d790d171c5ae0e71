/*
 * Drives the edit form by loading or creating the item being edited, then answering the view's
 * Cancel, Save and Delete events with controller calls followed by a redirect to the default page.
 * Which item is edited comes only from the ItemId request parameter, which the ItemId property
 * reads afresh on each access; when it is absent, a new item is being created. The constructors
 * subscribe to the view events, and the controller can be supplied instead of the SQL-backed
 * default. Failures inside each step are passed to ProcessModuleLoadException.
 */
using System;
using System.Linq;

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

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    public class EditTestDrivenDNNModulePresenter : ModulePresenter<IEditTestDrivenDNNModule, EditTestDrivenDNNModuleModel>
    {
        private ITestDrivenDNNModuleController Controller;
        
        /// <summary>
        /// Builds a controller over a new SqlDataProvider and passes it to the overload below.
        /// </summary>
        public EditTestDrivenDNNModulePresenter(IEditTestDrivenDNNModule _View)
            : this(_View, new TestDrivenDNNModuleController(new SqlDataProvider()))
        {
        }
        
        public EditTestDrivenDNNModulePresenter(IEditTestDrivenDNNModule _View, ITestDrivenDNNModuleController _Controller)
            : base(_View)
        {
            if (_Controller == null) throw new ArgumentNullException("_Controller", "_Controller is nothing.");

            Controller = _Controller;

            View.Cancel += new EventHandler(Cancel);
            View.Delete += new EventHandler(Delete);
            View.Save += new EventHandler<UIEventArgs<TestDrivenDNNModuleInfo>>(Save);
        }
        
        protected override void OnInit()
        {
            base.OnInit();
            
            // Loading happens only on the first request; on postback the handlers below work from
            // the request's ItemId instead of a reloaded item.
            if (!this.IsPostBack)
            {
                try
                {
                    // An ItemId in the request means an existing item, fetched by module and id.
                    // If it is not found, the user is redirected rather than shown an empty form.
                    // The int cast cannot lose data because ItemId only ever holds an int value.
                    if (Null.NullInteger != this.ItemId)
                    {
                        // Retrieve the specific instance of TestDrivenDNNModuleInfo
                        TestDrivenDNNModuleInfo info = Controller.GetTestDrivenDNNModule(this.ModuleId, (int)this.ItemId);

                        // For an existing item it will return the item. However, if for some reason the item doesnt exist, no item will be returned, and the user will be redirected.
                        if (info != null)
                            View.Model.Item = info;
                        else
                        {
                            // We cannot find the item, so redirect the user to View (default) Action
                            Response.Redirect(Globals.NavigateURL());
                        }
                    }
                    else
                    {
                        // For a new item, a new instance of TestDrivenDNNModuleInfo Model is created
                        View.Model.Item = new TestDrivenDNNModuleInfo (this.ModuleId, this.UserId);
                        
                        // Hide/Show the Delete Button
                        View.ShowDeleteButton(false);

                        // Hide/Show the AuditControl for new Items
                        View.ShowAuditControl(false);
                    }
                }
                catch (Exception exc)
                {
                    // A malformed ItemId makes int.Parse throw, and that exception ends up here
                    // too.
                    ProcessModuleLoadException(exc);
                }
            }
        }
        
        #region "Public properties"
        
        /// <summary>
        /// Reads the ItemId from the Request and returns the value if available. It should become available when
        /// the user has chosen to edit an existing instance of the Model
        /// </summary>
        public long ItemId
        {
            get
            {
                // Starts at Null.NullInteger, so an absent or empty parameter reads as a new item;
                // a non-numeric value throws FormatException from int.Parse.
                int _ItemId = Null.NullInteger;
                if (!string.IsNullOrEmpty(Request.Params["ItemId"]))
                    _ItemId = int.Parse(Request.Params["ItemId"]);
                return _ItemId;
            }
        }

        #endregion

        #region "Event Handlers"

        public void Cancel(object sender, EventArgs e)
        {
            // Redirect User back to the Default (View) action
            Response.Redirect(Globals.NavigateURL());
        }

        /// <summary>
        /// The view supplies only Content, so owner, module and id are stamped here from the
        /// presenter context before saving. For a new item, ItemId is Null.NullInteger and
        /// AddTestDrivenDNNModule returns the stored id. If that returned id is Null.NullInteger,
        /// it is treated as a failure and thrown into the catch below.
        /// </summary>
        public void Save(object sender, UIEventArgs<TestDrivenDNNModuleInfo> e)
        {
            try
            {
                // Updating the Model with additional information before sending to the DAL
                e.Item.CreatedByUser = this.UserId;
                e.Item.ModuleId      = this.ModuleId;
                e.Item.ItemId        = (int)this.ItemId;

                // Save new information using Controller, if ItemId is Null create new item, otherwise update the item.
                if (Null.NullInteger == this.ItemId)
                {
                    e.Item.ItemId = Controller.AddTestDrivenDNNModule(e.Item);
                    if (e.Item.ItemId == Null.NullInteger)
                        throw new Exception("Add Exception");
                }
                else
                    Controller.UpdateTestDrivenDNNModule(e.Item);

                // Redirect back to the Default (View) action
                Response.Redirect(Globals.NavigateURL());
            }
            catch (Exception exc)
            {
                ProcessModuleLoadException(exc);
            }
        }

        /// <summary>
        /// The item is looked up first, so only an existing item of this module is deleted; in
        /// either case the user is redirected to the default page.
        /// </summary>
        public void Delete(object sender, EventArgs e)
        {
            try
            {
                // Only attempt to Delete if there is something to delete
                TestDrivenDNNModuleInfo item = Controller.GetTestDrivenDNNModule(   this.ModuleId,
                                                                                    (int)this.ItemId);
                if (item != null)
                {
                    Controller.DeleteTestDrivenDNNModule(   this.ModuleId,      
                                                            (int)this.ItemId);
                    Response.Redirect(Globals.NavigateURL());
                }
                else
                {
                    // No id to delete, therefore redirecting back to default Model
                    Response.Redirect(Globals.NavigateURL());
                }
            }
            catch (Exception exc)
            {
                ProcessModuleLoadException(exc);
            }
        }

        #endregion
    }
}
