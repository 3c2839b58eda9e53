// Stand-in for ComponentOne C1Gauge (C1.Win.C1Gauge), which is not available here. It holds only
// the members this project calls: the control keeps its gauges and draws each radial gauge as an
// arc of its SweepAngle; the shapes, decorators and their looks are plain settings.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Gauge
{
    /// <summary>
    /// Paints only an arc for each radial gauge, ignoring gauges of other types; the ComponentOne
    /// control also renders the faces, covers, cap, pointer, ranges and labels set here. The arc is
    /// centred in the client area with diameter Radius times twice the smaller client side, a pen
    /// width of a tenth of that, at least 1, and the pointer's filling colour or ForeColor; it
    /// starts at 270 minus half the sweep, so it is centred on the top. For example, Radius 0.5 in
    /// a 200 by 100 client gives a 100 wide circle at (50, 0) with a 10 wide pen.
    /// </summary>
    public enum C1GaugeBrushType { LinearGradient }

    public enum C1GaugeBorderStyle { None }

    public enum C1GaugeGradientDirection { ToCenter, FocusPlus }

    public enum C1GaugeGradientFalloff { ExButt }

    public enum C1GaugeAlignment { InnerInside }

    public enum C1GaugeRangeAntiAliasing { High }

    public enum C1GaugeValueColorFalloff { Pulse }

    public enum C1GaugeHatchStyle { SolidDiamond }

    public enum C1GaugePointerShape { CustomShape }

    /// <summary>A control that holds gauges and draws each radial gauge as an arc.</summary>
    public class C1Gauge : Control, ISupportInitialize
    {
        public C1Gauge()
        {
            Gauges = new C1GaugeCollection(this);
            DoubleBuffered = true;
        }

        public C1GaugeCollection Gauges { get; }

        public long ViewTag { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (C1GaugeBase gauge in Gauges)
            {
                C1RadialGauge radial = gauge as C1RadialGauge;
                if (radial == null)
                {
                    continue;
                }
                float d = (float)(radial.Radius * 2 * Math.Min(ClientSize.Width, ClientSize.Height));
                if (d < 1)
                {
                    continue;
                }
                Color c = radial.Pointer.Filling.Color.IsEmpty ? ForeColor : radial.Pointer.Filling.Color;
                using (Pen pen = new Pen(c, Math.Max(1f, d / 10)))
                {
                    RectangleF r = new RectangleF((ClientSize.Width - d) / 2, (ClientSize.Height - d) / 2, d, d);
                    e.Graphics.DrawArc(pen, r, (float)(270 - radial.SweepAngle / 2), (float)radial.SweepAngle);
                }
            }
        }
    }

    /// <summary>The gauges of a C1Gauge; adding one makes the control its owner.</summary>
    public class C1GaugeCollection : Collection<C1GaugeBase>
    {
        readonly C1Gauge owner;

        internal C1GaugeCollection(C1Gauge owner)
        {
            this.owner = owner;
        }

        public void AddRange(C1GaugeBase[] gauges)
        {
            foreach (C1GaugeBase gauge in gauges)
            {
                Add(gauge);
            }
        }

        protected override void InsertItem(int index, C1GaugeBase item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            owner.Invalidate();
        }
    }

    public abstract class C1GaugeBase
    {
        internal C1Gauge Owner { get; set; }
    }

    public class C1RadialGauge : C1GaugeBase
    {
        double sweepAngle;

        public string Name { get; set; }

        public long ViewTag { get; set; }

        public double Radius { get; set; } = 0.5;

        /// <summary>The arc the gauge spans, in degrees; a change repaints the owning control.</summary>
        public double SweepAngle
        {
            get { return sweepAngle; }
            set
            {
                sweepAngle = value;
                Owner?.Invalidate();
            }
        }

        public C1GaugeCap Cap { get; } = new C1GaugeCap();

        public C1GaugePointer Pointer { get; } = new C1GaugePointer();

        public List<C1GaugeBaseShape> CoverShapes { get; } = new List<C1GaugeBaseShape>();

        public List<C1GaugeBaseShape> FaceShapes { get; } = new List<C1GaugeBaseShape>();

        public List<C1GaugeDecorator> Decorators { get; } = new List<C1GaugeDecorator>();
    }

    public class C1GaugeBorder
    {
        public Color Color { get; set; }

        public C1GaugeBorderStyle LineStyle { get; set; }
    }

    public class C1GaugeFilling
    {
        public C1GaugeBrushType BrushType { get; set; }

        public Color Color { get; set; }

        public Color Color2 { get; set; }

        public double Opacity { get; set; } = 1;

        public double Opacity2 { get; set; } = 1;

        public bool SwapColors { get; set; }

        public C1GaugeHatchStyle HatchStyle { get; set; }
    }

    public class C1GaugeGradient
    {
        public C1GaugeGradientDirection Direction { get; set; }

        public C1GaugeGradientFalloff Falloff { get; set; }

        public double Focus { get; set; }
    }

    public class C1GaugeShadow
    {
        public bool Visible { get; set; }

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }
    }

    public class C1GaugeCap
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();

        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();

        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();

        public double Radius { get; set; }
    }

    public class C1GaugeCustomShape
    {
        public double StartWidth { get; set; }

        public double EndWidth { get; set; }
    }

    public class C1GaugePointer
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();

        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();

        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();

        public C1GaugeCustomShape CustomShape { get; } = new C1GaugeCustomShape();

        public C1GaugePointerShape Shape { get; set; }

        public double Length { get; set; }

        public double Offset { get; set; }

        public double Value { get; set; }
    }

    public abstract class C1GaugeBaseShape
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();

        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();

        public C1GaugeGradient Gradient { get; } = new C1GaugeGradient();

        public bool HitTestable { get; set; } = true;
    }

    public class C1GaugeSegment : C1GaugeBaseShape
    {
        public double InnerRadius { get; set; }

        public double SweepAngle { get; set; }
    }

    public class C1GaugeEllipse : C1GaugeBaseShape
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }

    /// <summary>A color that a decorator takes at a value; only constructed as a setting here.</summary>
    public class C1GaugeValueColor
    {
        /// <summary>
        /// The stub drops all the arguments, so a value colour carries nothing, unlike the
        /// ComponentOne class, which keeps its value, colour and opacity for the decorator.
        /// </summary>
        public C1GaugeValueColor(double value, int valueIndex, Color color, double opacity, long viewTag)
        {
        }
    }

    public abstract class C1GaugeDecorator
    {
        public C1GaugeAlignment Alignment { get; set; }

        public double Location { get; set; }

        public long ViewTag { get; set; }

        public List<C1GaugeValueColor> ValueColors { get; } = new List<C1GaugeValueColor>();
    }

    public class C1GaugeRange : C1GaugeDecorator
    {
        public C1GaugeRangeAntiAliasing AntiAliasing { get; set; }

        public C1GaugeBorder Border { get; } = new C1GaugeBorder();

        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();

        public double To { get; set; }

        public double Width { get; set; }

        public double Width2 { get; set; }
    }

    public class C1GaugeSingleLabel : C1GaugeDecorator
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public bool AllowFlip { get; set; }

        public double Angle { get; set; }

        public Color Color { get; set; }

        public Font Font { get; set; }

        public double FontSize { get; set; }

        public bool ImmediateUpdate { get; set; }

        public double OrthogonalOffset { get; set; }

        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();

        public double Value { get; set; }

        public C1GaugeValueColorFalloff ValueColorFalloff { get; set; }

        public double ValueFactor { get; set; }
    }
}
