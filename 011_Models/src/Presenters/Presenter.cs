/*
 * Base presenters that hold the view and, optionally, a model. A null model is replaced with a new
 * TModel, so Model starts non-null.
 */
namespace PelriRa.Presenters
{
    public abstract class Presenter<TView>
    {
        protected TView View { get; }

        protected Presenter(TView view) => View = view;
    }

    public abstract class Presenter<TView, TModel> : Presenter<TView> where TModel : new()
    {
        protected TModel Model { get; set; }

        protected Presenter(TView view, TModel model = default) : base(view)
        {
            Model = model == null ? new TModel() : model;
        }
    }
}
