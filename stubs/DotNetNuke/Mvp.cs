// Plain stand-in for the DotNetNuke host's MVP types and controls: only those that the module
// calls or its markup registers, written from their callers.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using WebFormsMvp;

namespace DotNetNuke.Web.Mvp
{
    /// <summary>
    /// A module's view: its presenter fills the model when the view initialises.
    /// </summary>
    public interface IModuleView<TModel> : IView<TModel>
        where TModel : class, new()
    {
        ModuleInstanceContext ModuleContext { get; }

        event EventHandler Initialize;
    }

    /// <summary>
    /// Binds its presenter at Init and data-binds itself before rendering.
    /// </summary>
    public class ModuleView<TModel> : PortalModuleBase, IModuleView<TModel>
        where TModel : class, new()
    {
        private readonly TModel _Model = new TModel();

        public TModel Model
        {
            get { return _Model; }
        }

        public event EventHandler Initialize;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            PresenterBinder.Bind(this);
            if (Initialize != null)
                Initialize(this, e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            DataBind();
        }
    }

    /// <summary>
    /// Reads the module context (LoadFromContext), then runs OnInit, when its view initialises.
    /// </summary>
    public abstract class ModulePresenter<TView, TModel> : Presenter<TView>
        where TView : class, IModuleView<TModel>
        where TModel : class, new()
    {
        protected ModulePresenter(TView view)
            : base(view)
        {
            view.Initialize += delegate
            {
                LoadFromContext();
                OnInit();
            };
        }

        public ModuleInstanceContext ModuleContext { get; private set; }

        public int ModuleId
        {
            get { return ModuleContext.ModuleId; }
        }

        public int UserId
        {
            get { return ModuleContext.UserId; }
        }

        public bool IsEditable
        {
            get { return ModuleContext.IsEditable; }
        }

        public bool IsPostBack
        {
            get { return Request.HttpMethod == "POST"; }
        }

        protected virtual void LoadFromContext()
        {
            ModuleContext = View.ModuleContext;
        }

        protected virtual void OnInit()
        {
        }

        /// <summary>
        /// Logs the failure and shows its message in the view.
        /// </summary>
        protected void ProcessModuleLoadException(Exception exc)
        {
            Exceptions.ProcessModuleLoadException(View as Control, exc);
        }
    }

    public class UIEventArgs<T> : EventArgs
    {
        public UIEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }
}

namespace DotNetNuke.UI.UserControls
{
    /// <summary>
    /// The host's rich text editor, here a multi-line text box.
    /// </summary>
    public class TextEditor : TextBox
    {
        public TextEditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }

    /// <summary>
    /// The host's field label.
    /// </summary>
    public class LabelControl : UserControl
    {
        public string Text { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<label>" + HttpUtility.HtmlEncode(Text) + "</label> ");
        }
    }

    /// <summary>
    /// Says who created an item and when.
    /// </summary>
    public class ModuleAuditControl : Control
    {
        public string CreatedByUser { get; set; }

        public string CreatedDate { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode("Created by " + CreatedByUser + " on " + CreatedDate));
        }
    }
}
