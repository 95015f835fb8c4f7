// Stand-in for GMap.NET's Windows Forms map control (not served by NuGet here): only the members
// that CyvaTor's main window calls. It draws the polygons of its overlays in Web Mercator around
// Position at Zoom on a blank background; no tiles, no network. The mouse drags the map while
// CanDragMap is set, and the wheel zooms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public double Lat;
        public double Lng;

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }
    }
}

namespace GMap.NET.WindowsForms
{
    public class GMapPolygon
    {
        public List<PointLatLng> Points;
        public string Name;

        public GMapPolygon(List<PointLatLng> points, string name)
        {
            Points = points;
            Name = name;
        }
    }

    public class GMapOverlay
    {
        public string Id;
        public List<GMapPolygon> Polygons = new List<GMapPolygon>();

        public GMapOverlay(string id)
        {
            Id = id;
        }
    }

    public class GMapControl : UserControl
    {
        public List<GMapOverlay> Overlays = new List<GMapOverlay>();
        public bool CanDragMap = true;
        private PointLatLng position;
        private double zoom = 6;
        private Point dragStart;
        private bool dragging;

        public GMapControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        public double Zoom
        {
            get { return zoom; }
            // Clamps to a fixed range of 1 to 18; GMap.NET's control limits Zoom by its MinZoom
            // and MaxZoom properties instead.
            set { zoom = Math.Max(1, Math.Min(18, value)); Invalidate(); }
        }

        private double WorldSize
        {
            get { return 256 * Math.Pow(2, zoom); }
        }

        private PointF ToWorld(PointLatLng p)
        {
            double sinLat = Math.Sin(p.Lat * Math.PI / 180);
            double x = (p.Lng + 180) / 360 * WorldSize;
            double y = (0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI)) * WorldSize;
            return new PointF((float)x, (float)y);
        }

        private PointF ToLocal(PointLatLng p)
        {
            PointF world = ToWorld(p), centre = ToWorld(position);
            return new PointF(world.X - centre.X + Width / 2f, world.Y - centre.Y + Height / 2f);
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            PointF centre = ToWorld(position);
            double worldX = centre.X + x - Width / 2.0, worldY = centre.Y + y - Height / 2.0;
            double n = Math.PI - 2 * Math.PI * worldY / WorldSize;
            return new PointLatLng(180 / Math.PI * Math.Atan(Math.Sinh(n)), worldX / WorldSize * 360 - 180);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // One fixed fill and outline colour for every polygon; GMap.NET draws each polygon
            // with its own Fill and Stroke.
            using (Brush fill = new SolidBrush(Color.FromArgb(80, Color.RoyalBlue)))
            {
                foreach (GMapOverlay overlay in Overlays)
                {
                    foreach (GMapPolygon polygon in overlay.Polygons)
                    {
                        PointF[] points = polygon.Points.ConvertAll(ToLocal).ToArray();
                        if (points.Length > 2)
                        {
                            e.Graphics.FillPolygon(fill, points);
                            e.Graphics.DrawPolygon(Pens.RoyalBlue, points);
                        }
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Drags with the left button; GMap.NET's control drags with its DragButton, which is
            // the right button by default.
            dragging = CanDragMap && e.Button == MouseButtons.Left;
            dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Position = FromLocalToLatLng(Width / 2 - e.X + dragStart.X, Height / 2 - e.Y + dragStart.Y);
                dragStart = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Zoom += Math.Sign(e.Delta);
        }
    }
}
