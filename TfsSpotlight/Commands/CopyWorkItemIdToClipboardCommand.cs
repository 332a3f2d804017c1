/*
 * Copies the id of the active tab's work item to the clipboard as plain text, and does nothing
 * when the active tab is not an IWorkItemInfo.
 */
using System.Globalization;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Puts the active tab's work item id on the clipboard.
    /// </summary>
    [Pluggable("cmd://application/copyWorkItemIdToClipboard")]
    [Author("Jan Nowak")]
    public class CopyWorkItemIdToClipboardCommand : TabCommandBase<IWorkItemInfo>
    {
        private IClipboardService ClipboardService { get; set; }

        public CopyWorkItemIdToClipboardCommand(ITabsService tabsService, IClipboardService clipboardService)
            : base(tabsService)
        {
            ClipboardService = clipboardService;
        }

        protected override void SubExecute(IWorkItemInfo presenter)
        {
            // Ids of zero or below copy nothing. The invariant culture makes the text the same
            // under every user culture, so 1234 becomes "1234".
            if (presenter.WorkItemId > 0)
                ClipboardService.SetText(presenter.WorkItemId.ToString(CultureInfo.InvariantCulture));
        }
    }
}
