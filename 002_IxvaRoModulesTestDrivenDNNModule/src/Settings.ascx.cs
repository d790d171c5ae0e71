/*
 * Settings page that edits one text value, the formatting template, stored as a tab-module setting
 * under the key "template". ViewTestDrivenDNNModulePresenter reads the same key when formatting
 * content. LoadSettings fills the text box and UpdateSettings writes it back, and both pass
 * failures to ProcessModuleLoadException.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security;
using DotNetNuke.Security.Permissions;
using DotNetNuke.Services.Localization;
using DotNetNuke.UI.Skins;
using DotNetNuke.UI.UserControls;
namespace IxvaRo.Modules.TestDrivenDNNModule
{
    /// <summary>
    /// The Settings class manages Module Settings
    /// </summary>
    public partial class Settings : ModuleSettingsBase
    {
        #region Base Method Implementations

        /// <summary>
        /// LoadSettings loads the settings from the Database and displays them
        /// </summary>
        public override void LoadSettings()
        {
            try
            {
                // The box is filled only on the first request, so a postback keeps what the user
                // typed. An empty or missing setting leaves the text box as it is.
                if ((Page.IsPostBack == false))
                {
                    if (Convert.ToString(TabModuleSettings["template"]) != "")
                    {
                        txtTemplate.Text = Convert.ToString(TabModuleSettings["template"]);
                    }
                }
            }
            catch (Exception exc) //Module failed to load
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// UpdateSettings saves the modified settings to the Database
        /// </summary>
        public override void UpdateSettings()
        {
            try
            {
                ModuleController objModules = new ModuleController();

                // The text is saved as entered, so an empty box stores an empty template, which
                // the view presenter treats as no formatting.
                objModules.UpdateTabModuleSetting(TabModuleId, "template", txtTemplate.Text);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
        #endregion
    }
}
