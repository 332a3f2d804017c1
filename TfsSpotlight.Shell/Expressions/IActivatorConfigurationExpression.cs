/*
 * Fluent chain from IMenuService.RegisterCommandActivator that sets a Func<bool> activator and a
 * context object, ended by Commit.
 */
using System;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    public interface IActivatorConfigurationExpression
    {
        void Commit();

        IActivatorConfigurationExpression Activator(Func<bool> activator);

        IActivatorConfigurationExpression Context(object context);
    }
}
