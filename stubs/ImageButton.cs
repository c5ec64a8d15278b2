// Stand-in for the ControlExs picture button library: only the members the program calls.
using System.Drawing;
using System.Windows.Forms;

namespace ControlExs
{
    public enum QQMessageBoxIcon { Hand }

    public enum QQMessageBoxButtons { OK }

    /// <summary>A picture button: NormalImage, HoverImage while the mouse is over it, DownImage while pressed.</summary>
    public class ImageButton : PictureBox
    {
        private Image normalImage;
        private bool hovering;
        private readonly ToolTip toolTip = new ToolTip();

        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; if (!hovering) Image = value; }
        }

        public Image HoverImage { get; set; }

        public Image DownImage { get; set; }

        public bool IsSmall { get; set; }

        public DialogResult DialogResult { get; set; }

        public string ToolTipText
        {
            get { return toolTip.GetToolTip(this); }
            set { toolTip.SetToolTip(this, value); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            hovering = true;
            Image = HoverImage ?? normalImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            hovering = false;
            Image = normalImage;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Image = DownImage ?? normalImage;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Image = hovering ? (HoverImage ?? normalImage) : normalImage;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
