/*
 * Builds the dialog in code as a two-column table of labelled drop-down lists above a row of
 * buttons. Each list's selection event is wired to a handler that refills the next list through
 * the presenter. Refills go through Fill: it raises _filling so the events fired by rebinding are
 * ignored, then calls the next handler once by hand. Changing the server therefore cascades into
 * the project and type lists. The presenter must be attached before any list is filled or Create
 * is clicked, because the handlers call it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.CreateWorkItem
{
    /// <summary>
    /// Modal dialog with the server, project and type lists; choosing a server lists its
    /// projects, choosing a project lists its types with none chosen.
    /// </summary>
    [Pluggable("CreateWorkItemView")]
    [Author("Jan Nowak")]
    public class CreateWorkItemView : Form, ICreateWorkItemView
    {
        private readonly ComboBox _servers = NewList();
        private readonly ComboBox _projects = NewList();
        private readonly ComboBox _types = NewList();
        /// <summary>
        /// Starts disabled. Only the presenter's HandleSelectedTypeChanged turns it on.
        /// </summary>
        private readonly Button _create = new Button { Text = "Create", Enabled = false };
        /// <summary>
        /// Its DialogResult closes the modal dialog as Cancel without a click handler.
        /// </summary>
        private readonly Button _cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private ICreateWorkItemPresenter _presenter;
        /// <summary>
        /// True only while Fill rebinds a list. It makes the three change handlers return at once.
        /// </summary>
        private bool _filling;

        public CreateWorkItemView()
        {
            Text = "Create work item";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 140);
            // Enter presses Create and Escape presses Cancel.
            AcceptButton = _create;
            CancelButton = _cancel;

            // The first column sizes to the widest label and the second takes the remaining width.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, "Server:", _servers);
            AddRow(layout, "Project:", _projects);
            AddRow(layout, "Type:", _types);
            // Laid out right to left, so Cancel, added first, sits at the right edge with Create
            // to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_create);
            // The Fill table is added before the Bottom button row, so docking gives the buttons
            // their strip first and the table takes the rest.
            Controls.Add(layout);
            Controls.Add(buttons);

            _servers.SelectedIndexChanged += (sender, e) => ServerChanged();
            _projects.SelectedIndexChanged += (sender, e) => ProjectChanged();
            _types.SelectedIndexChanged += (sender, e) => TypeChanged();
            _create.Click += (sender, e) => _presenter.HandleCreate();
        }

        private static ComboBox NewList()
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        }

        private static void AddRow(TableLayoutPanel layout, string label, ComboBox list)
        {
            layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(list);
        }

        private void ServerChanged()
        {
            if (_filling) return;
            var server = GetSelectedServer();
            // With no server chosen, the project list is bound to null. That empties it and,
            // through the cascade, the type list too.
            Fill(_projects, server == null ? null : _presenter.GetProjects(server), ProjectChanged);
        }

        private void ProjectChanged()
        {
            if (_filling) return;
            var project = _projects.SelectedItem as ProjectDescriptor;
            // Reads SelectedItem directly, because the presenter interface has no selected-project
            // getter.
            Fill(_types, project == null ? null : _presenter.GetWorkItemTypes(project), TypeChanged);
        }

        private void TypeChanged()
        {
            if (_filling) return;
            _presenter.HandleSelectedTypeChanged();
        }

        /// <summary>
        /// A refilled list starts with nothing chosen, which empties the lists after it. The
        /// display member is set again each time, as clearing the data source resets it.
        /// </summary>
        private void Fill<T>(ComboBox list, List<T> items, MethodInvoker changed)
        {
            _filling = true;
            list.DataSource = items;
            list.DisplayMember = "Name";
            // Binding a non-empty list selects its first item. Resetting to -1 keeps the list
            // unchosen until code or the user picks one.
            list.SelectedIndex = -1;
            // Cleared before the call below, so the next handler in the cascade is not skipped
            // itself.
            _filling = false;
            // Example with two servers bound and none chosen: ServerChanged finds no server and
            // binds null to the projects. ProjectChanged then binds null to the types, and
            // TypeChanged has the presenter disable Create.
            changed();
        }

        #region ICreateWorkItemView

        public List<ServerDescriptor> DataSource
        {
            // Binding the servers starts the whole cascade, leaving the project and type lists
            // empty until a server is selected.
            set { Fill(_servers, value, ServerChanged); }
        }

        public bool EnableCreate
        {
            set { _create.Enabled = value; }
        }

        public WorkItemType GetSelectedType()
        {
            return _types.SelectedItem as WorkItemType;
        }

        public ServerDescriptor GetSelectedServer()
        {
            return _servers.SelectedItem as ServerDescriptor;
        }

        public void SelectServer(ServerDescriptor server)
        {
            // Changing the selection fires ServerChanged, which refills the projects for that
            // server.
            _servers.SelectedItem = server;
        }

        public void SelectProject(ProjectDescriptor project)
        {
            // Changing the selection fires ProjectChanged, which refills the types with none
            // chosen.
            _projects.SelectedItem = project;
        }

        /// <summary>
        /// By name, as the presenter's type may come from another query of the store.
        /// </summary>
        public void SelectWorkItemType(WorkItemType workItemType)
        {
            // There is no break, so with duplicate names the last match stays chosen.
            foreach (WorkItemType type in _types.Items)
            {
                if (type.Name == workItemType.Name)
                    _types.SelectedItem = type;
            }
        }

        public void AttachPresenter(ICreateWorkItemPresenter presenter)
        {
            _presenter = presenter;
        }

        #endregion
    }
}
