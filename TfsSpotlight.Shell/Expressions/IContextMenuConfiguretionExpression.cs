/*
 * Fluent chain from IMenuService.ConfigureContextMenu that adds commands by name.
 */
namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    public interface IContextMenuConfiguretionExpression
    {
        IContextMenuConfiguretionExpression Command(string commandName);
    }
}
