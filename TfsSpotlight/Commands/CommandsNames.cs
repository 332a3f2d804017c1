using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Author("Sample Author")]
    public static class CommandsNames
    {
        /// <summary>
        /// Every value is distinct, so a command name maps to exactly one command.
        /// </summary>
        public const string ExitApplication = "cmd://application/exit";

        public const string OpenAboutWindow = "cmd://application/about";

        public const string Connect = "cmd://application/connect";

        public const string RefreshQuery = "cmd://application/query/refresh";

        public const string GoToNextWorkItem = "cmd://application/query/next";

        public const string GoToPreviousWorkItem = "cmd://application/query/prevoius";

        public const string RefreshWorkItem = "cmd://application/workitem/refresh";

        public const string SaveWorkItem = "cmd://application/workitem/save";

        public const string LoadWorkItem = "cmd://application/workitem/load";

        public const string ToggleProjectsPane = "cmd://application/projects/toggle";
    }
}
