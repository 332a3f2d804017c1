/*
 * Shows a query's work items in a read-only result grid with a heading, a progress image and a
 * collapsible details panel, and reports grid selection changes and double clicks to an attached
 * IQueryPresenter. The presenter drives the view through the public methods, and most of them wrap
 * their control access in ControlInvoker's run methods, so they may be called from any thread.
 * AttachPresenter must come before the grid raises events, because the handlers call the presenter
 * directly. _suspendSelectionChanged and the handler detach in DisplayResult keep grid changes
 * made by the code from being reported as user selections.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Query
{
    [Author("Sample Author")]
    [Pluggable("QueryView")]
    public partial class QueryView : BaseUserControl, IQueryView
    {
        private IQueryPresenter _presenter;
        /// <summary>
        /// Created once in the constructor; the public members pass their control access through
        /// its RunInControlsThread or RunAndReturnInControlsThread.
        /// </summary>
        private readonly ControlInvoker _invoker;

        /// <summary>
        /// Set to true only while SelectFirstQueryResult clears the selection, so the presenter is
        /// not told about the empty selection in between.
        /// </summary>
        private bool _suspendSelectionChanged;

        public QueryView()
        {
            InitializeComponent();
            // Set after InitializeComponent so it overrides any splitter distance applied from
            // resources; ApplayLayoutState may later replace it.
            kscSplitter.SplitterDistance = 200;
            _invoker = new ControlInvoker(this);
        }

        public void AttachPresenter(IQueryPresenter presenter)
        {
            _presenter = presenter;
        }

        public void ClearResults()
        {
            _invoker.RunInControlsThread(() => 
            {
                // Both the binding source and the grid's work item collection are cleared, so
                // neither keeps the old results.
                bsQueryResult.DataSource = null; 
                gridQueryResult.WorkItemCollection = null;
            });
        }
        
        public void EnableResultGrid()
        {
            _invoker.RunInControlsThread(() =>
            {
                gridQueryResult.Enabled = true;
            });
        }

        public void DisableResultGrid()
        {
            _invoker.RunInControlsThread(() =>
            {
                gridQueryResult.Enabled = false;
            });
        }

        /// <summary>
        /// The progress image sits in the same splitter panel as the grid and header; only its
        /// visibility changes here and in StopResultGridProgress.
        /// </summary>
        public void StartResultGridProgress()
        {
            _invoker.RunInControlsThread(() =>
            {
                pbQueryProgress.Visible = true;
            });
        }

        public void StopResultGridProgress()
        {
            _invoker.RunInControlsThread(() =>
            {
                pbQueryProgress.Visible = false;
            });
        }

        private void HandleSelectedWorkItemChanged(object sender, EventArgs e)
        {
            if (_suspendSelectionChanged)
                return;

            _presenter.HandleSelectedWorkItemChanged();
        }

        /// <summary>
        /// Returns -1 when no row is selected. Because MultiSelect is off, at most one row is
        /// selected, and its index is returned.
        /// </summary>
        public int GetSelectedWorkItemIndex()
        {
            return _invoker.RunAndReturnInControlsThread(() =>
            {
                if (gridQueryResult.SelectedRows.Count == 0)
                    return -1;

                return gridQueryResult.SelectedRows[0].Index;
            });
        }

        /// <summary>
        /// A null result is ignored. SelectionChanged is detached while the options and work items
        /// are replaced, so filling the grid does not reach the presenter, and it is reattached
        /// afterwards. The Title column, if the grid has one, is set to fill the remaining width.
        /// </summary>
        public void DisplayResult(QueryResult result)
        {
            _invoker.RunInControlsThread(() =>
            {
                if (result == null) return;
                gridQueryResult.SelectionChanged -= HandleSelectedWorkItemChanged;

                gridQueryResult.ResultOptions = result.Options;
                gridQueryResult.WorkItemCollection = result.Result;

                DataGridViewColumn titleColumn = gridQueryResult.Columns["Title"];
                if (titleColumn != null) titleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                gridQueryResult.SelectionChanged += HandleSelectedWorkItemChanged;
            });
        }

        /// <summary>
        /// The heading shows the query caption and the description line shows the count caption.
        /// </summary>
        public void SetQueryCaption(string caption, string countCaption)
        {
            _invoker.RunInControlsThread(() =>
            {
                khHeader.Values.Heading = caption;
                khHeader.Values.Description = countCaption;
            });
        }

        /// <summary>
        /// The details area is Panel2 of the splitter, filled by FillDetailsForm; HideDetails
        /// collapses it again.
        /// </summary>
        public void ShowDetails()
        {
            _invoker.RunInControlsThread(() =>
            {
                kscSplitter.Panel2Collapsed = false;
            });
        }

        public void HideDetails()
        {
            _invoker.RunInControlsThread(() =>
            {
                kscSplitter.Panel2Collapsed = true;
            });
        }

        /// <summary>
        /// Example: with 5 rows and row 2 selected, row 3 becomes selected. With row 4 selected,
        /// CanMoveToNextWorkItem is false (4 + 1 is not below 5), so nothing happens.
        /// </summary>
        public void SelectNextWorkItem()
        {
            _invoker.RunInControlsThread(() =>
            {
                if (!CanMoveToNextWorkItem)
                    return;

                int index = gridQueryResult.SelectedRows[0].Index;

                if (index + 1 < gridQueryResult.Rows.Count)
                    gridQueryResult.Rows[index + 1].Selected = true;
            });
        }

        /// <summary>
        /// True only when a row is selected and it is not the last row.
        /// </summary>
        public bool CanMoveToNextWorkItem
        {
            get
            {
                return _invoker.RunAndReturnInControlsThread(() =>
                                              gridQueryResult.SelectedRows.Count > 0 &&
                                              gridQueryResult.SelectedRows[0].Index + 1 < gridQueryResult.Rows.Count);
            }
        }

        /// <summary>
        /// Example: with row 3 selected, row 2 becomes selected. With row 0 selected,
        /// CanMoveToPreviousWorkItem is false and nothing happens.
        /// </summary>
        public void SelectPrevoiusWorkItem()
        {
            _invoker.RunInControlsThread(() =>
            {
                if (!CanMoveToPreviousWorkItem)
                    return;

                int index = gridQueryResult.SelectedRows[0].Index;

                if (index - 1 >= 0)
                    gridQueryResult.Rows[index - 1].Selected = true;
            });
        }

        /// <summary>
        /// True only when a row is selected and it is not the first row.
        /// </summary>
        public bool CanMoveToPreviousWorkItem
        {
            get
            {
                return _invoker.RunAndReturnInControlsThread(() =>
                                              gridQueryResult.SelectedRows.Count > 0 &&
                                              gridQueryResult.SelectedRows[0].Index > 0);
            }
        }

        public void UpdateResultGridRows()
        {
            _invoker.RunInControlsThread(() =>
            {
                gridQueryResult.RefreshGrid(true, false, false);
            });
        }

        /// <summary>
        /// Unlike SelectFirstQueryResult, this does not set _suspendSelectionChanged, so
        /// deselecting each row can reach the presenter through HandleSelectedWorkItemChanged.
        /// </summary>
        public void RemoveSelectionFromResultGrid()
        {
            _invoker.RunInControlsThread(() =>
            {
                foreach (DataGridViewRow gridSelectedRow in gridQueryResult.SelectedRows)
                    gridSelectedRow.Selected = false;
            });
        }

        /// <summary>
        /// Scrolls the selected row to the top of the visible area. If the grid throws
        /// InvalidOperationException because it cannot scroll there, the exception is ignored and
        /// the scroll position stays as it was.
        /// </summary>
        public void EnsureSelectedRowVisible()
        {
            _invoker.RunInControlsThread(() =>
            {
                if (gridQueryResult.SelectedRows.Count == 0)
                    return;

                try
                {
                    gridQueryResult.FirstDisplayedScrollingRowIndex = gridQueryResult.SelectedRows[0].Index;
                }
                catch (InvalidOperationException)
                {
                }
            });
        }

        /// <summary>
        /// Captures the splitter distance in a QueryLayoutState; ApplayLayoutState reads it back
        /// from QueryResultHeight.
        /// </summary>
        public QueryLayoutState GetLayoutState()
        {
            return _invoker.RunAndReturnInControlsThread(() => 
                                          new QueryLayoutState(true, kscSplitter.SplitterDistance));
        }

        /// <summary>
        /// A null state leaves the current splitter distance unchanged.
        /// </summary>
        public void ApplayLayoutState(QueryLayoutState layoutState)
        {
            _invoker.RunInControlsThread(() =>
            {
                if (layoutState == null)
                    return;

                kscSplitter.SplitterDistance = layoutState.QueryResultHeight;
            });
        }

        /// <summary>
        /// An empty grid is left as it is. The selection is cleared with notification suppressed,
        /// the grid scrolls to the top, and then row 0 is selected without suppression, so the
        /// presenter hears only about the first row.
        /// </summary>
        public void SelectFirstQueryResult()
        {
            _invoker.RunInControlsThread(() =>
            {
                if (gridQueryResult.RowCount <= 0)
                    return;

                _suspendSelectionChanged = true;
                gridQueryResult.ClearSelection();
                _suspendSelectionChanged = false;
                gridQueryResult.FirstDisplayedScrollingRowIndex = 0;
                gridQueryResult.Rows[0].Selected = true;
            });
        }

        /// <summary>
        /// A double click anywhere on the grid is passed on, and the presenter decides what to
        /// open.
        /// </summary>
        private void HandleGridDoubleClick(object sender, MouseEventArgs e)
        {
            _presenter.HandleWorkItemDoubleClicked();
        }

        /// <summary>
        /// The content is docked to fill Panel2 and added next to any controls already there;
        /// nothing is removed.
        /// </summary>
        public void FillDetailsForm(Control content)
        {
            _invoker.RunInControlsThread(() =>
            {
                content.Dock = DockStyle.Fill;
                kscSplitter.Panel2.Controls.Add(content);
            });            
        }
    }
}
