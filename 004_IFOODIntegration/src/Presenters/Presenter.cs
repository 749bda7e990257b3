/*
 * Presenter base classes keep the view given at construction; the two-parameter form also builds a
 * default model.
 */
namespace IFOODIntegration.Presenters
{
	public abstract class Presenter<TView>
	{
		protected TView View { get; }
		protected Presenter(TView view)
		{
			View = view;
		}
	}

	public abstract class Presenter<TView, TModel>
		where TModel : new()
	{
		protected TView View { get; }
		protected TModel Model { get; set; }
		protected Presenter(TView view)
		{
			View = view;
			// Subclasses can replace this model later through the protected setter.
			Model = new TModel();
		}
	}
}
