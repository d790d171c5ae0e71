/*
 * Drives the module's list, edit and settings controls through small subclasses that create the
 * controls they use and run the page events. Request sets up an HttpContext carrying the query a
 * page would have. Each test reads the views' models, visibility flags and redirect location, and
 * checks stored rows through the controller, which also seeds rows via Add. Edit views read the
 * ItemId from the current request and can redirect while being built, so Request comes first.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Data;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using DotNetNuke.UI.UserControls;
using Xunit;

namespace IxvaRo.Modules.TestDrivenDNNModule.Tests
{
    /// <summary>
    /// Runs the module's controls, their presenters bound as the host binds them, with the real
    /// controller, SqlDataProvider and MariaDB (stubs/DotNetNuke/start db). Each test has a module
    /// instance of its own.
    /// </summary>
    public class ModuleTests
    {
        /// <summary>
        /// Module IDs are drawn at random from 1000 upward, so rows written to the shared database
        /// by earlier runs or other tests do not land in this test's module.
        /// </summary>
        private static readonly Random Ids = new Random();

        private readonly ModuleInstanceContext Context;

        private readonly TestDrivenDNNModuleController Controller = new TestDrivenDNNModuleController(new SqlDataProvider());

        public ModuleTests()
        {
            // Outside a web host, System.Web takes the configuration over once an HttpContext
            // exists: the provider reads its connection string from the test's config before that,
            // and System.Web is told where the application lies.
            DataProvider.Instance();
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            int moduleId = Ids.Next(1000, int.MaxValue);
            // The same number serves as both ModuleId and TabModuleId. The context is editable so
            // that the list reports IsEditable.
            Context = new ModuleInstanceContext { ModuleId = moduleId, TabModuleId = moduleId, UserId = UserController.StandInUserId, IsEditable = true };
        }

        private static HttpResponse Request(string query)
        {
            var response = new HttpResponse(TextWriter.Null);
            // The new context replaces any earlier one, so each call starts a fresh request; a
            // redirect records its location on the returned response.
            HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", query), response);
            return response;
        }

        private int Add(string content)
        {
            // Seeds a row directly through the controller, bypassing the edit view, and returns
            // the new ItemId.
            return Controller.AddTestDrivenDNNModule(new TestDrivenDNNModuleInfo(Context.ModuleId, UserController.StandInUserId) { Content = content });
        }

        [Fact]
        public void ListShowsTheDefaultItemOfANewModuleThenItsItems()
        {
            Request("");
            // The first listing of an empty module adds one default item, shown as View.Content.
            var added = new ListView(Context).Model;
            var item = Assert.Single(added.TestDrivenDNNModules);
            Assert.Equal("View.Content", item.DisplayContent);
            Assert.True(added.IsEditable);

            // A second listing still finds that one item with the same ItemId, so listing again
            // adds no second default; its author shows as Host User.
            var listed = Assert.Single(new ListView(Context).Model.TestDrivenDNNModules);
            Assert.Equal(item.ItemId, listed.ItemId);
            Assert.Equal("View.Content", listed.DisplayContent);
            Assert.Equal("Host User", listed.CreatedByUserName);
        }

        [Fact]
        public void TemplateSavedInTheSettingsFormatsEachItem()
        {
            var settings = new SettingsView(Context) { Template = "<b>[CONTENT]</b> by [CREATEDBYUSERNAME], #[ITEMID]" };
            // UpdateSettings stores the template for the module, and a fresh view's LoadSettings
            // reads the same text back.
            settings.UpdateSettings();
            var loaded = new SettingsView(Context);
            loaded.LoadSettings();
            Assert.Equal(settings.Template, loaded.Template);

            int itemId = Add("Hello");
            Request("");
            var item = Assert.Single(new ListView(Context).Model.TestDrivenDNNModules);
            // Each token is filled per item, so content Hello yields '<b>Hello</b> by Host User,
            // #' followed by the new ItemId.
            Assert.Equal("<b>Hello</b> by Host User, #" + itemId, item.DisplayContent);
        }

        [Fact]
        public void EditLoadsAnExistingItemAndHidesDeleteAndAuditForANewOne()
        {
            // An ItemId in the query loads that item and shows both the Delete button and the
            // audit control.
            Request("ctl=Edit&ItemId=" + Add("Existing"));
            var existing = new EditView(Context);
            Assert.Equal("Existing", existing.Model.Item.Content);
            Assert.True(existing.DeleteShown);
            Assert.True(existing.AuditShown);

            // Without an ItemId, the edit view starts a new item for this module and the context's
            // user, and hides both.
            Request("ctl=Edit");
            var added = new EditView(Context);
            Assert.Equal(Context.ModuleId, added.Model.Item.ModuleId);
            Assert.Equal(UserController.StandInUserId, added.Model.Item.CreatedByUser);
            Assert.False(added.DeleteShown);
            Assert.False(added.AuditShown);
        }

        [Fact]
        public void SaveAddsANewItemAndUpdatesAnExistingOne()
        {
            var response = Request("ctl=Edit");
            // Saving with no ItemId adds a row holding the typed content, then redirects to the
            // page path.
            new EditView(Context).Click("cmdUpdate", "Added");
            Assert.Equal("/Default.aspx", response.RedirectLocation);
            var added = Assert.Single(Controller.GetTestDrivenDNNModules(Context.ModuleId));
            Assert.Equal("Added", added.Content);

            // The ItemId in the query makes the same save update that row, so the list still holds
            // only one.
            response = Request("ctl=Edit&ItemId=" + added.ItemId);
            new EditView(Context).Click("cmdUpdate", "Updated");
            Assert.Equal("/Default.aspx", response.RedirectLocation);
            Assert.Equal("Updated", Assert.Single(Controller.GetTestDrivenDNNModules(Context.ModuleId)).Content);
        }

        [Fact]
        public void DeleteRemovesTheItem()
        {
            int itemId = Add("Doomed");
            var response = Request("ctl=Edit&ItemId=" + itemId);
            new EditView(Context).Click("cmdDelete");
            Assert.Equal("/Default.aspx", response.RedirectLocation);
            Assert.Null(Controller.GetTestDrivenDNNModule(Context.ModuleId, itemId));
        }

        [Fact]
        public void CancelReturnsToTheListAndSavesNothing()
        {
            // Cancel redirects without saving, even with content typed in.
            var response = Request("ctl=Edit");
            new EditView(Context).Click("cmdCancel", "Unsaved");
            Assert.Equal("/Default.aspx", response.RedirectLocation);
            Assert.Empty(Controller.GetTestDrivenDNNModules(Context.ModuleId));
        }

        [Fact]
        public void AnotherModulesItemCanNeitherBeEditedNorDeleted()
        {
            int itemId = Add("Someone else's");
            // A context for the next module ID holds no such item.
            var otherModule = new ModuleInstanceContext { ModuleId = Context.ModuleId + 1, UserId = UserController.StandInUserId };

            var response = Request("ctl=Edit&ItemId=" + itemId);
            // The edit view redirects while being built and leaves the model item null, because
            // the item belongs to another module.
            var view = new EditView(otherModule);
            Assert.Equal("/Default.aspx", response.RedirectLocation);
            Assert.Null(view.Model.Item);

            // Raising delete from that view leaves the row in place.
            view.Click("cmdDelete");
            Assert.NotNull(Controller.GetTestDrivenDNNModule(Context.ModuleId, itemId));
        }

        /// <summary>
        /// Creates the DataList the view fills, then runs init and load in page order, so the model
        /// is ready once construction returns.
        /// </summary>
        private class ListView : ViewTestDrivenDNNModule
        {
            public ListView(ModuleInstanceContext context)
            {
                ModuleContext = context;
                lstContent = new DataList();
                OnInit(EventArgs.Empty);
                OnLoad(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs init only, where the item is loaded or the visitor redirected; buttons act later
        /// through Click.
        /// </summary>
        private class EditView : EditTestDrivenDNNModule
        {
            public EditView(ModuleInstanceContext context)
            {
                ModuleContext = context;
                // Event validation is off so the page does not check the raised click against a
                // rendered form.
                Page = new Page { EnableEventValidation = false };
                txtContent = new TextEditor();
                cmdUpdate = new LinkButton { ID = "cmdUpdate" };
                cmdCancel = new LinkButton { ID = "cmdCancel" };
                cmdDelete = new LinkButton { ID = "cmdDelete" };
                ctlAudit = new ModuleAuditControl();
                // The buttons are added as child controls so that FindControl in Click can find
                // them by ID.
                Controls.Add(cmdUpdate);
                Controls.Add(cmdCancel);
                Controls.Add(cmdDelete);
                OnInit(EventArgs.Empty);
            }

            public bool DeleteShown
            {
                get { return cmdDelete.Visible; }
            }

            public bool AuditShown
            {
                get { return ctlAudit.Visible; }
            }

            /// <summary>
            /// Posts the content back through the button, as the page raises its click.
            /// </summary>
            public void Click(string button, string content = null)
            {
                // The content goes into the editor before the click, so the Save raised by update
                // carries it.
                txtContent.Text = content;
                ((IPostBackEventHandler)FindControl(button)).RaisePostBackEvent(null);
            }
        }

        /// <summary>
        /// Supplies the template text box the view reads and writes. Settings move only on explicit
        /// LoadSettings or UpdateSettings calls.
        /// </summary>
        private class SettingsView : Settings
        {
            public SettingsView(ModuleInstanceContext context)
            {
                ModuleContext = context;
                Page = new Page();
                txtTemplate = new TextBox();
            }

            public string Template
            {
                get { return txtTemplate.Text; }
                set { txtTemplate.Text = value; }
            }
        }
    }
}
