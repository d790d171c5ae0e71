// Plain stand-in for the DotNetNuke host's page, site/Default.aspx, which shows one module instance.
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security.Permissions;

namespace DotNetNuke.UI.Skins
{
    /// <summary>
    /// Loads the module control that "ctl" names (View when none; web.config's appSettings give
    /// each one's file), gives it its module context, and shows the view's actions and a settings
    /// link, or the settings' Update button.
    /// </summary>
    public class Skin : Page
    {
        private const int ModuleId = 1;

        protected PlaceHolder ContentPane;

        private ModuleSettingsBase _Settings;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            int userId = UserController.StandInUserId;
            var context = new ModuleInstanceContext { ModuleId = ModuleId, TabModuleId = ModuleId, UserId = userId, IsEditable = ModulePermissionController.CanEditModuleContent(userId) };
            var module = (PortalModuleBase)LoadControl(ConfigurationManager.AppSettings[Request.QueryString["ctl"] ?? "View"]);
            module.ModuleContext = context;
            ContentPane.Controls.Add(module);

            var actionable = module as IActionable;
            if (actionable != null && context.IsEditable)
            {
                foreach (ModuleAction action in actionable.ModuleActions)
                {
                    if (action.Visible)
                        AddLink(action.Title, action.Url);
                }
                AddLink("Settings", Globals.NavigateURL() + "?ctl=Settings");
            }

            _Settings = module as ModuleSettingsBase;
            if (_Settings != null)
            {
                var update = new LinkButton { Text = "Update" };
                update.Click += delegate
                {
                    _Settings.UpdateSettings();
                    Response.Redirect(Globals.NavigateURL());
                };
                ContentPane.Controls.Add(update);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_Settings != null && !IsPostBack)
                _Settings.LoadSettings();
        }

        private void AddLink(string text, string url)
        {
            ContentPane.Controls.Add(new HyperLink { Text = text, NavigateUrl = url });
            ContentPane.Controls.Add(new LiteralControl(" "));
        }
    }
}
