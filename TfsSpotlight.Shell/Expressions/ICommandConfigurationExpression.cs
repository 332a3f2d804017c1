/*
 * Fluent chain returned by IMenuService.RegisterCommand. Each setter returns the expression, so
 * the name, image, shortcut and the AlwaysActive and Asynchronous flags can be chained before
 * Commit.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    public interface ICommandConfigurationExpression
    {
            void Commit();

            ICommandConfigurationExpression Name(string name);

            ICommandConfigurationExpression Image(Image image);

            ICommandConfigurationExpression Shortcut(Keys shortcut);

            ICommandConfigurationExpression AlwaysActive();

            ICommandConfigurationExpression Asynchronous();
    }
}
