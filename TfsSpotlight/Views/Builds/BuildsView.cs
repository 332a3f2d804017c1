/*
 * Builds its controls in code: a read-only grid with full-row selection and six text columns bound
 * by property name, plus a thin marquee progress bar docked on top. Every public setter and method
 * passes its change through a ControlInvoker made for this control. That lets a presenter drive
 * the view while loading away from the UI thread.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Builds
{
    /// <summary>
    /// The builds of a build type in a read-only grid, with a progress bar above it while they
    /// load. Callable from any thread.
    /// </summary>
    [Pluggable("BuildsView")]
    [Author("Jan Nowak")]
    public class BuildsView : BaseUserControl, IBuildsView
    {
        private readonly DataGridView _grid;
        private readonly ProgressBar _progress;
        private readonly ControlInvoker _invoker;

        public BuildsView()
        {
            // With AutoGenerateColumns off, binding a list shows only the six columns added below,
            // not every public property of the items.
            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.Color.White
            };
            // Each first argument is both the bound property and the column name. It must match a
            // public property of the bound items for the column to show values.
            AddColumn("BuildNumber", "Number");
            AddColumn("BuildStatus", "Status");
            AddColumn("StartTime", "Started");
            AddColumn("FinishTime", "Finished");
            AddColumn("RequestedBy", "Requested by");
            AddColumn("DropLocation", "Drop location");

            _progress = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 6, Visible = false };
            // The Fill grid is added before the Top bar. Docking lays out the later-added control
            // first, so the bar takes the top strip and the grid fills what is left.
            Controls.Add(_grid);
            Controls.Add(_progress);
            _invoker = new ControlInvoker(this);
        }

        private void AddColumn(string property, string header)
        {
            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Name = property });
        }

        public List<BuildDataDescriptor> DataSource
        {
            // The list is bound as given. A List does not raise change notifications, so each load
            // sets a new list rather than editing the old one.
            set { _invoker.RunInControlsThread(() => _grid.DataSource = value); }
        }

        public void StartProgress()
        {
            _invoker.RunInControlsThread(() => _progress.Visible = true);
        }

        public void StopProgress()
        {
            _invoker.RunInControlsThread(() => _progress.Visible = false);
        }

        public void Deselect()
        {
            // Binding selects the first row by default. Clearing afterwards leaves no build
            // highlighted.
            _invoker.RunInControlsThread(() => _grid.ClearSelection());
        }
    }
}
