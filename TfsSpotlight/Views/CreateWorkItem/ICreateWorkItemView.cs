/*
 * A modal dialog for picking a server, project and work item type, with ShowDialog returning the
 * DialogResult. DataSource and EnableCreate are write-only. Only the selected server and type can
 * be read back, and the presenter comes in through AttachPresenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views.CreateWorkItem
{
    [Author("Jan Nowak")]
    [StructureMap.PluginFamily("CreateWorkItemView")]
	public interface ICreateWorkItemView
	{
		List<ServerDescriptor> DataSource { set; }
	    bool EnableCreate { set; }

		DialogResult ShowDialog();
		WorkItemType GetSelectedType();
		ServerDescriptor GetSelectedServer();
		void Close();
	    void SelectServer(ServerDescriptor server);
	    void SelectProject(ProjectDescriptor project);
        void SelectWorkItemType(WorkItemType workItemType);
	    void AttachPresenter(ICreateWorkItemPresenter presenter);
	}
}
