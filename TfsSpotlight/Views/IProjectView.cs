/*
 * Project panel view. It shows a tree of nodes supplied by the presenter, reports the selected
 * query, and can be toggled or shown.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IProjectView
    {
        void AttachPresenter(IProjectPresenter presenter);
        void ClearDataSource();
        void SetDataSource(TreeNode[] dataSource);
        QueryDescriptor GetSelectedQuery();
        void Toggle();
        void Show();
    }
}
