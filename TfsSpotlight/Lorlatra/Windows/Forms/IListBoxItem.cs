/*
 * Lets each list box entry measure, paint and handle double clicks on itself, using the Windows
 * Forms owner-draw event arguments.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.Common;

namespace Lorlatra.Windows.Forms
{
    [Author("Jan Nowak")]
    public interface IListBoxItem
    {
        Size Measure(MeasureItemEventArgs e);
        void Draw(DrawItemEventArgs e);
        void HandleDoubleClick(MouseEventArgs e);
    }
}
