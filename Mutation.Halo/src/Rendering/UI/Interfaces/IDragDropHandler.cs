/*
 * A single callback that receives a drop with an untyped context.
 */
namespace Mutation.Halo.Rendering.UI.Interfaces;

public interface IDragDropHandler
{
	void HandleDragDrop(object context);
}
