// Stand-in for the WebFormsMvp library, which no package registry serves: only the types and
// members that the module calls, written from its callers.
using System;
using System.Web;

namespace WebFormsMvp
{
    /// <summary>
    /// Names the presenter that is created for each view of the class it stands on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PresenterBindingAttribute : Attribute
    {
        public PresenterBindingAttribute(Type presenterType)
        {
            PresenterType = presenterType;
        }

        public Type PresenterType { get; private set; }
    }

    /// <summary>
    /// A view with the model that its presenter fills.
    /// </summary>
    public interface IView<TModel>
        where TModel : class, new()
    {
        TModel Model { get; }
    }

    public abstract class Presenter<TView>
        where TView : class
    {
        protected Presenter(TView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            View = view;
        }

        public TView View { get; private set; }

        public HttpRequestBase Request
        {
            get { return new HttpRequestWrapper(HttpContext.Current.Request); }
        }

        public HttpResponseBase Response
        {
            get { return new HttpResponseWrapper(HttpContext.Current.Response); }
        }
    }

    /// <summary>
    /// Creates, for a view that initialises, each presenter that its class names, passing the view
    /// to the presenter's constructor.
    /// </summary>
    public static class PresenterBinder
    {
        public static void Bind(object view)
        {
            foreach (PresenterBindingAttribute binding in view.GetType().GetCustomAttributes(typeof(PresenterBindingAttribute), true))
                Activator.CreateInstance(binding.PresenterType, view);
        }
    }
}
