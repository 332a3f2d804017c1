/*
 * Contract for a tab item: its title, hosted view control, identifier and presenter, all readable
 * and writable.
 */
using System;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Interfaces;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("John Doe")]
    public interface ITabStripItem
    {
        string Title { get; set; }
        Control View { get; set; }
        Guid Guid { get; set; }
        ITabPresenter Presenter { get; set; }      
    }
}
