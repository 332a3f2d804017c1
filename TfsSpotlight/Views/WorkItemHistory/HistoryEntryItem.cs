/*
 * List box item that draws one work item history entry as a fixed-height row. The row has a white
 * background, an optional framed box on the left with the entry id and modification date, and a
 * palette-colored panel with the entry title. Colors come from the current global Krypton palette,
 * which switches to its tracking state when the item is selected. Double-clicking runs the history
 * open command through the menu service.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.Windows.Forms;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.WorkItemHistory
{
    [Author("Jan Nowak")]
    public class HistoryEntryItem : IListBoxItem
    {
        public HistoryEntry HistoryEntry { get; private set; }
        /// <summary>
        /// Every row is 53 pixels high whatever the title length; longer titles wrap within that
        /// height.
        /// </summary>
        private const int HEIGHT = 53;

        public HistoryEntryItem( HistoryEntry historyEntry)
        {
            HistoryEntry = historyEntry;
        }

        public Size Measure(MeasureItemEventArgs e)
        {
            return new Size(e.ItemWidth, HEIGHT);
        }

        public void Draw(DrawItemEventArgs e)
        {
            Rectangle itemRect = e.Bounds;
            if (itemRect.Width == 0 || itemRect.Height == 0)
                return;

            int iconWidth = 75;

            int leftWidth = 0;
            IPalette palette = KryptonManager.CurrentGlobalPalette;

            PaletteBackStyle backStyle = PaletteBackStyle.ButtonCustom1;
            bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            PaletteState paletteState = isSelected ? PaletteState.Tracking : PaletteState.Normal;

            // This test uses the full bounds, before the inset. Rows 150 pixels wide or less skip
            // the id box and give the whole inset area to the title.
            bool fitsHistoryIconSpace = itemRect.Width > 2 * iconWidth;
            Font idFont =new Font(e.Font.FontFamily, e.Font.Size + 0.1f);
            using (var brush = new SolidBrush(Color.White))
            {
                e.Graphics.FillRectangle(brush,itemRect);
            }

            // The inset is 3 pixels on the left, top and right and 2 at the bottom. For bounds of
            // 200 by 53, this gives 194 by 48 at (x+3, y+3) and an icon box of 75 by 48. The title
            // area starts at x+78 and is 119 wide, and is filled at 121 by 50 after Inflate(1,1).
            itemRect=new Rectangle(itemRect.X+3,itemRect.Y+3,itemRect.Width-3-3,itemRect.Height-3-2);
            Rectangle iconRect = new Rectangle(itemRect.X, itemRect.Y, iconWidth, itemRect.Height);
            Rectangle entryTitleRect = new Rectangle(itemRect.X + iconWidth + leftWidth, itemRect.Y, itemRect.Width - iconWidth - leftWidth, itemRect.Height);
            entryTitleRect.Inflate(1,1);
            if (fitsHistoryIconSpace)
            {
                using (var pen = new Pen(palette.GetBackColor1(backStyle, paletteState), 2))
                {
                    e.Graphics.DrawRectangle(pen, iconRect);
                }
                // Shows "#", the id, a line break and then the modification date, right-aligned
                // and wrapped inside the box.
                TextRenderer.DrawText(e.Graphics, string.Format("#{1}{0}{2}", System.Environment.NewLine, HistoryEntry.Id, HistoryEntry.ModificationDate), idFont, iconRect, Color.Black, TextFormatFlags.WordBreak | TextFormatFlags.Right);

            }
            else
            {
                entryTitleRect = itemRect;
            }
            using (var sb = new SolidBrush(palette.GetBackColor1(backStyle, paletteState)))
                e.Graphics.FillRectangle(sb, entryTitleRect);

            // Shrinks the area back by one pixel so the title text sits inside the filled panel;
            // in the narrow case this leaves a one-pixel margin inside the inset area.
            entryTitleRect.Inflate(-1,-1);
            TextRenderer.DrawText(e.Graphics, string.Format("{0}", HistoryEntry.Title), idFont, entryTitleRect, Color.Black, TextFormatFlags.WordBreak);
            // The font is created for each draw call and disposed here.
            idFont.Dispose();
         
        }

        public void HandleDoubleClick(MouseEventArgs e)
        {
            // The menu service is resolved through the static StructureMap container, not an
            // injected factory.
            var menuService = ObjectFactory.GetInstance<IMenuService>();
            menuService.RunCommand("cmd://application/history/open");
        }
    }
}
