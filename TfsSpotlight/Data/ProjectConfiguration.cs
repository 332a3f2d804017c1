/*
 * Holds a project's default work item type name as a settable string.
 */
using Lorlatra.Common;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Lorlatra.TfsSpotlight.Data
{
	public class ProjectConfiguration
	{
		public string DefaultWorkItemType { get; set; }
	}
}
