/*
 * Shows build data with a progress indicator and IBaseControl messages. DataSource takes the same
 * BuildDataDescriptor list that ITfsServerManager.GetBuilds returns.
 */
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Builds
{
	[PluginFamily("BuildsView")]
    [Author("Jan Nowak")]
    public interface IBuildsView : IBaseControl
    {
        List<BuildDataDescriptor> DataSource { set; }

        void StartProgress();
        void StopProgress();
        void Deselect();
    }
}
