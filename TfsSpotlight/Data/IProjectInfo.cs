using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// A tab that belongs to a team project.
    /// </summary>
    [Author("Jan Nowak")]
    public interface IProjectInfo
    {
        ProjectDescriptor Project { get; }
    }
}
