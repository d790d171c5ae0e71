// Plain stand-in for the DotNetNuke host's module types: only those that the module calls, and the
// base controls through which the stand-in's page hands each control its module context.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web.UI;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Security;

namespace DotNetNuke.Entities.Modules
{
    /// <summary>
    /// The module instance that a control shows, and who looks at it.
    /// </summary>
    public class ModuleInstanceContext
    {
        private int _NextActionId;

        public int ModuleId { get; set; }

        public int TabModuleId { get; set; }

        public int UserId { get; set; }

        public bool IsEditable { get; set; }

        public Hashtable Settings
        {
            get { return new ModuleController().GetTabModuleSettings(TabModuleId); }
        }

        public string EditUrl()
        {
            return Globals.NavigateURL() + "?ctl=Edit";
        }

        public string EditUrl(string keyName, string keyValue)
        {
            return EditUrl() + "&" + keyName + "=" + keyValue;
        }

        public int GetNextActionID()
        {
            return ++_NextActionId;
        }
    }

    /// <summary>
    /// Keeps the tab module settings for as long as the process runs.
    /// </summary>
    public class ModuleController
    {
        private static readonly Dictionary<int, Hashtable> TabModuleSettings = new Dictionary<int, Hashtable>();

        public Hashtable GetTabModuleSettings(int tabModuleId)
        {
            lock (TabModuleSettings)
            {
                Hashtable settings;
                return TabModuleSettings.TryGetValue(tabModuleId, out settings) ? new Hashtable(settings) : new Hashtable();
            }
        }

        public void UpdateTabModuleSetting(int tabModuleId, string settingName, string settingValue)
        {
            lock (TabModuleSettings)
            {
                if (!TabModuleSettings.ContainsKey(tabModuleId))
                    TabModuleSettings.Add(tabModuleId, new Hashtable());
                TabModuleSettings[tabModuleId][settingName] = settingValue;
            }
        }
    }

    /// <summary>
    /// A module's control, given its module context by the host's page before it initialises.
    /// </summary>
    public class PortalModuleBase : UserControl
    {
        public ModuleInstanceContext ModuleContext { get; set; }

        public int TabModuleId
        {
            get { return ModuleContext.TabModuleId; }
        }

        public string LocalResourceFile { get; set; }
    }

    public class ModuleSettingsBase : PortalModuleBase
    {
        public Hashtable TabModuleSettings
        {
            get { return ModuleContext.Settings; }
        }

        public virtual void LoadSettings()
        {
        }

        public virtual void UpdateSettings()
        {
        }
    }

    /// <summary>
    /// A control whose actions the host's page shows beside it.
    /// </summary>
    public interface IActionable
    {
        ModuleActionCollection ModuleActions { get; }
    }
}

namespace DotNetNuke.Entities.Modules.Actions
{
    public static class ModuleActionType
    {
        public const string AddContent = "AddContent";
    }

    public class ModuleAction
    {
        public string Title { get; set; }

        public string Url { get; set; }

        public bool Visible { get; set; }
    }

    public class ModuleActionCollection : Collection<ModuleAction>
    {
        public ModuleAction Add(int id, string title, string cmdName, string cmdArg, string icon, string url, bool useActionEvent, SecurityAccessLevel secure, bool visible, bool newWindow)
        {
            var action = new ModuleAction { Title = title, Url = url, Visible = visible };
            Add(action);
            return action;
        }
    }
}
