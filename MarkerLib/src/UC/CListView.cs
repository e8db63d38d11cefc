/*
 * Owner-drawn ListView that paints each item itself. A selected item gets a light cyan box with a
 * 1-pixel frame, the item's LargeImageList image is centred across the icon area, and the text is
 * centred in the label area.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MarkerLib.UC
{
    public class CListView : ListView
    {
        /// <summary>
        /// Blue 1-pixel pen used for the selection frame.
        /// </summary>
        private Pen m_RedPen = new Pen(Color.Blue, 1);
        public CListView()
            : base()
        {
            this.OwnerDraw = true;
            // With OwnerDraw set, OnDrawItem paints the items; AllPaintingInWmPaint skips the
            // separate background-erase pass.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            int x = 0;
            int y = 2;
            Rectangle rectItem = e.Item.GetBounds(ItemBoundsPortion.Entire);
            Rectangle rectIcon = e.Item.GetBounds(ItemBoundsPortion.Icon);
            Rectangle rectLabel = e.Item.GetBounds(ItemBoundsPortion.Label);
            // The selection box takes the item's ImageList image size, or the icon rectangle's
            // size when the item has no ImageList, and is centred horizontally in the item bounds.
            Size size = e.Item.ImageList != null ? e.Item.ImageList.ImageSize : rectIcon.Size;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            SizeF sizef = e.Graphics.MeasureString(e.Item.Text, this.Font, rectLabel.Width, sf);


            float delta = sizef.Height - rectLabel.Height;
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.LightCyan), rectItem.Left + (rectItem.Width - size.Width) / 2, rectItem.Top + (rectIcon.Height - size.Height) / 2, size.Width, size.Height);
                // DrawRectangle with the size plus 1 puts the frame one pixel outside the fill on
                // every side.
                e.Graphics.DrawRectangle(this.m_RedPen, rectItem.Left + (rectItem.Width - size.Width) / 2 - 1, rectItem.Top - 1 + (rectIcon.Height - size.Height) / 2, size.Width + 1, size.Height + 1);
            }
            if (this.LargeImageList != null && e.Item.ImageIndex >= 0)
            {
                // The image is centred horizontally in the icon bounds and drawn 2 pixels below
                // their top.
                x = (rectIcon.Width - this.LargeImageList.ImageSize.Width) / 2;
                e.Graphics.DrawImage(this.LargeImageList.Images[e.Item.ImageIndex], rectIcon.Left + x, rectIcon.Top + y);
            }
            // The text rectangle uses the measured text height rather than the label's height, so
            // text measured taller than the label still gets room.
            e.Graphics.DrawString(e.Item.Text, this.Font, new SolidBrush(Color.Black), new RectangleF(rectLabel.Left, rectLabel.Top, rectLabel.Width, sizef.Height), sf);
        }
    }
}
