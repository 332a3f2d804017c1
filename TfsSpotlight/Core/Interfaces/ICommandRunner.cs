/*
 * Runs a command by its string name, with an overload choosing asynchronous execution.
 */
namespace Lorlatra.TfsSpotlight.Core.Interfaces
{
    public interface ICommandRunner
    {
        void Run(string commandName);

        void Run(string commandName, bool runInAsync);
    }
}
