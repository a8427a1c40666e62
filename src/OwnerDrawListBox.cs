/*
 * Draws a list box entirely in managed code. With UserPaint set, OnPaint fills the clipped area
 * with the back colour. It then calls OnDrawItem for each item whose rectangle meets the clip,
 * passing Selected or Default state from the current selection. OnDrawItem paints the item
 * background and its ToString text in the fore colour, then raises the DrawItem event through the
 * base class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public sealed class OwnerDrawListBox : ListBox
{
    public OwnerDrawListBox()
    {
        // UserPaint makes OnPaint responsible for all item drawing, and ResizeRedraw repaints the
        // whole control whenever it is resized.
        this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        this.DrawMode = DrawMode.OwnerDrawFixed;
        // Together with OwnerDrawFixed, every item rectangle from GetItemRectangle is this fixed
        // 16 pixels tall.
        this.ItemHeight = 16;
    }
    
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        // Index is -1 when there is no item to draw, for example in an empty list. In that case
        // nothing is painted and the DrawItem event is not raised.
        if (e.Index > -1)
        {
            if (this.Items.Count > 0)
            {
                // Fills with the highlight colour when the state carries Selected, otherwise with
                // the back colour.
                e.DrawBackground();
                using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
                {
                    // Text starts at the item's top-left corner, with no padding and no clipping
                    // to the bounds.
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, foreBrush, new PointF(e.Bounds.X, e.Bounds.Y));
                }
            }

            base.OnDrawItem(e);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Region region = new Region(e.ClipRectangle);
        using (SolidBrush backBrush = new SolidBrush(this.BackColor))
        {
            e.Graphics.FillRegion(backBrush, region);
        }

        if (this.Items.Count > 0)
        {
            for (int index = 0; index < this.Items.Count; index++)
            {
                Rectangle bounds = this.GetItemRectangle(index);
                if (e.ClipRectangle.IntersectsWith(bounds))
                {
                    // With SelectionMode.None none of these conditions hold, so every item is
                    // drawn with Default state.
                    if ((this.SelectionMode == SelectionMode.One && this.SelectedIndex == index)
                        || (this.SelectionMode == SelectionMode.MultiSimple && this.SelectedIndices.Contains(index))
                        || (this.SelectionMode == SelectionMode.MultiExtended && this.SelectedIndices.Contains(index)))
                    {
                        this.OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, bounds, index, DrawItemState.Selected, this.ForeColor, this.BackColor));
                    }
                    else
                    {
                        this.OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, bounds, index, DrawItemState.Default, this.ForeColor, this.BackColor));
                    }

                    region.Complement(bounds);
                }
            }
        }

        region.Dispose();
        base.OnPaint(e);
    }
}
