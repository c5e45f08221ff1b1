using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CynoVia.Options.Forms
{
    /// <summary>
    /// A token of an option string drawn as a horizontal arrow: its text on a gradient, each end
    /// flat, pointed or notched, so that neighbouring tokens fit into each other.
    /// </summary>
    public class ArrowButton : Control
    {
        private Color _normalStartColor = Color.WhiteSmoke;
        private Color _normalEndColor = Color.DarkGray;
        private Color _hoverStartColor = Color.WhiteSmoke;
        private Color _hoverEndColor = Color.DarkRed;
        private ArrowStyle _leftStyle = ArrowStyle.Flat;
        private ArrowStyle _rightStyle = ArrowStyle.Flat;
        private bool _arrowEnabled = true;
        private int _rotation;
        private bool _isHovered;

        public ArrowButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(40, 20);
        }

        /// <summary>
        /// When false both ends are drawn flat, whatever LeftStyle and RightStyle say.
        /// </summary>
        public bool ArrowEnabled
        {
            get { return _arrowEnabled; }
            set { _arrowEnabled = value; Invalidate(); }
        }

        public ArrowStyle LeftStyle
        {
            get { return _leftStyle; }
            set { _leftStyle = value; Invalidate(); }
        }

        public ArrowStyle RightStyle
        {
            get { return _rightStyle; }
            set { _rightStyle = value; Invalidate(); }
        }

        /// <summary>
        /// Rotation of the drawing about the centre, in degrees.
        /// </summary>
        public int Rotation
        {
            get { return _rotation; }
            set { _rotation = value; Invalidate(); }
        }

        public Color NormalStartColor
        {
            get { return _normalStartColor; }
            set { _normalStartColor = value; Invalidate(); }
        }

        public Color NormalEndColor
        {
            get { return _normalEndColor; }
            set { _normalEndColor = value; Invalidate(); }
        }

        public Color HoverStartColor
        {
            get { return _hoverStartColor; }
            set { _hoverStartColor = value; Invalidate(); }
        }

        public Color HoverEndColor
        {
            get { return _hoverEndColor; }
            set { _hoverEndColor = value; Invalidate(); }
        }

        private int TipDepth
        {
            get { return Math.Max(1, Height / 2); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // A longer text widens the arrow so that it stays readable between the two ends.
            int needed = TextRenderer.MeasureText(Text, Font).Width + TipDepth;
            if (needed > Width)
            {
                Width = needed;
            }
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width < 2 || Height < 2)
            {
                return;
            }

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (_rotation != 0)
            {
                g.TranslateTransform(Width / 2f, Height / 2f);
                g.RotateTransform(_rotation);
                g.TranslateTransform(-Width / 2f, -Height / 2f);
            }

            bool hover = _isHovered && Enabled;
            using (GraphicsPath path = new GraphicsPath())
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle,
                       hover ? _hoverStartColor : _normalStartColor,
                       hover ? _hoverEndColor : _normalEndColor, LinearGradientMode.Vertical))
            using (Pen pen = new Pen(Color.DimGray))
            {
                path.AddPolygon(GetOutline().ToArray());
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }

            TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        /// <summary>
        /// The outline clockwise from the top left: a pointed end reaches out to the middle of
        /// its side, a notched end cuts in to it.
        /// </summary>
        private List<Point> GetOutline()
        {
            ArrowStyle left = _arrowEnabled ? _leftStyle : ArrowStyle.Flat;
            ArrowStyle right = _arrowEnabled ? _rightStyle : ArrowStyle.Flat;
            int tip = TipDepth;
            int w = Width - 1;
            int h = Height - 1;
            int mid = h / 2;

            List<Point> points = new List<Point>();
            points.Add(new Point(left == ArrowStyle.Point ? tip : 0, 0));
            points.Add(new Point(right == ArrowStyle.Point ? w - tip : w, 0));
            if (right == ArrowStyle.Point)
            {
                points.Add(new Point(w, mid));
            }
            else if (right == ArrowStyle.Notch)
            {
                points.Add(new Point(w - tip, mid));
            }
            points.Add(new Point(right == ArrowStyle.Point ? w - tip : w, h));
            points.Add(new Point(left == ArrowStyle.Point ? tip : 0, h));
            if (left == ArrowStyle.Point)
            {
                points.Add(new Point(0, mid));
            }
            else if (left == ArrowStyle.Notch)
            {
                points.Add(new Point(tip, mid));
            }
            return points;
        }
    }
}
