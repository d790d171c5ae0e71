/*
 * Prepares the list of items for the display control. LoadFromContext copies the module context's
 * settings into a string dictionary. OnInit loads the module's items, and if there are none it
 * creates and stores one default item. It then sets each item's DisplayContent to either its raw
 * Content or the "template" setting with its tokens filled in, and puts the list on the view's
 * model. The controller can be passed in and otherwise defaults to one over SqlDataProvider.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Security.Permissions;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Web.Mvp;
using WebFormsMvp;

namespace IxvaRo.Modules.TestDrivenDNNModule
{
    public class ViewTestDrivenDNNModulePresenter : ModulePresenter<IViewTestDrivenDNNModule, ViewTestDrivenDNNModuleModel>
    {
        private ITestDrivenDNNModuleController _Controller;
        /// <summary>
        /// Starts empty, so FormattingTemplate still works before LoadFromContext runs or when
        /// there is no module context.
        /// </summary>
        private Dictionary<string, string> _Settings = new Dictionary<string, string>();
        
        public ViewTestDrivenDNNModulePresenter(IViewTestDrivenDNNModule _View)
            : this(_View, new TestDrivenDNNModuleController(new SqlDataProvider()))
        {
        }
        
        public ViewTestDrivenDNNModulePresenter(IViewTestDrivenDNNModule _View, ITestDrivenDNNModuleController _Controller)
            : base(_View)
        {
            if (_View == null) throw new ArgumentNullException("_View", "_View is nothing.");
            if (_Controller == null) throw new ArgumentNullException("_Controller", "_Controller is nothing.");

            this._Controller = _Controller;
        }

        protected ITestDrivenDNNModuleController Controller
        {
            get
            {
                return _Controller;
            }
        }

        public Dictionary<string, string> Settings
        {
            get
            {
                return _Settings;
            }
            set
            {
                _Settings = value;
            }
        }

        private string FormattingTemplate
        {
            get
            {
                string _FormattingTemplate = "";
                // Both a missing key and an empty value give an empty template, which means no
                // formatting.
                if(this.Settings.ContainsKey("template") && !string.IsNullOrEmpty(this.Settings["template"]))
                {
                    _FormattingTemplate   = this.Settings["template"];
                }
                return _FormattingTemplate;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Allows the View to query if it should show its editing controls
            View.Model.IsEditable = IsEditable;

            // Retrive records from the database using the Controller
            List<TestDrivenDNNModuleInfo> _TestDrivenDNNModules = Controller.GetTestDrivenDNNModules(this.ModuleId);

            // If there are no records for this ModuleId then add a new record to the Database and re-using the result for display
            if (_TestDrivenDNNModules.Count == 0)
            {
                TestDrivenDNNModuleInfo _TestDrivenDNNModuleInfo = new TestDrivenDNNModuleInfo();
                _TestDrivenDNNModuleInfo.ModuleId = ModuleId;
                _TestDrivenDNNModuleInfo.Content = "View.Content";
                _TestDrivenDNNModuleInfo.CreatedByUser = UserId;
                _TestDrivenDNNModuleInfo.ItemId = Controller.AddTestDrivenDNNModule(_TestDrivenDNNModuleInfo);

                _TestDrivenDNNModules.Add(_TestDrivenDNNModuleInfo);
            }

            // Run Formatting code if there is a formatting setting
            foreach (TestDrivenDNNModuleInfo item in _TestDrivenDNNModules)
            {
                TestDrivenDNNModuleInfo info = item;
                // A template of only whitespace counts as no template, because it is trimmed
                // before the check.
                if (String.IsNullOrEmpty(FormattingTemplate.Trim()))
                    info.DisplayContent = info.Content;
                else 
                {
                    info.DisplayContent = FormatContent(ref info);
                }
            }
            
            // Update the model with all information required for the View component
            View.Model.TestDrivenDNNModules = _TestDrivenDNNModules;
        }

        /// <summary>
        /// Reads the ModuleSettings based on the ModuleContext (assuming ActionName is Null). Parent values for each 
        /// individual setting is overridden as required.
        /// </summary>
        protected override void LoadFromContext()
        {
            base.LoadFromContext();

            if ((ModuleContext != null))
            {
                // The dictionary is rebuilt rather than added to, so any keys set earlier through
                // Settings are discarded. The source's keys are unique, so Add meets no
                // duplicates.
                _Settings = new Dictionary<string, string>();
                
                // This section basically takes all of the values from the module settings, and 
                // populates the settings with them.
                foreach (DictionaryEntry _Setting in ModuleContext.Settings)
                {
                    _Settings.Add(_Setting.Key.ToString(), _Setting.Value.ToString());
                }
            }
        }
 
        /// <summary>
        /// Replaces each token in turn at every occurrence, and the match is exact and
        /// case-sensitive. For example, with template "#[ITEMID]: [CONTENT]", ItemId 5 and Content
        /// "Hi", the result is "#5: Hi". Any other bracketed text stays as typed.
        /// </summary>
        private string FormatContent(ref TestDrivenDNNModuleInfo info)
        {
            string _formattedContent = FormattingTemplate;
            
            _formattedContent = _formattedContent.Replace("[MODULEID]", info.ModuleId.ToString());
            _formattedContent = _formattedContent.Replace("[ITEMID]", info.ItemId.ToString());
            _formattedContent = _formattedContent.Replace("[CONTENT]", info.Content);
            _formattedContent = _formattedContent.Replace("[CREATEDBYUSER]", info.CreatedByUser.ToString());
            _formattedContent = _formattedContent.Replace("[CREATEDBYUSERNAME]", info.CreatedByUserName);
            _formattedContent = _formattedContent.Replace("[CREATEDDATE]", info.CreatedDate.ToString());

            return _formattedContent;
        }
    }
}
