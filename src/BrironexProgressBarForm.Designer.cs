using System;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1Gauge;
using C1.Win.C1Input;
using C1.Win.C1List;
using System.Windows.Forms;

namespace ZenroLor
{
    public class BrironexProgressBarForm : System.Windows.Forms.UserControl
    {
        #region "VariableDeclaration"
        BrironexTimer tiUcClock; C1.Win.C1Gauge.C1Gauge c1Gauge1; public C1.Win.C1Gauge.C1RadialGauge RadialGauge;
        System.ComponentModel.IContainer components = null;
        #endregion
        public BrironexProgressBarForm()
        {
            InitializeComponent();
            tiUcClock = new BrironexTimer();
            tiUcClock.Enabled = true; tiUcClock.Interval = 100; tiUcClock.Tick += tiUcClock_Tick;
        }
        public BrironexProgressBarForm(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            tiUcClock = new BrironexTimer();
            tiUcClock.Enabled = true; tiUcClock.Interval = 100; tiUcClock.Tick += tiUcClock_Tick;
        }
        void OnTimer()
        {
            RadialGauge.SweepAngle = RadialGauge.SweepAngle + 15;

            if (RadialGauge.SweepAngle == 370)
            { RadialGauge.SweepAngle = 100; }
        }
        private void tiUcClock_Tick(System.Object sender, System.EventArgs e)
        {

            if (!IsDisposed && Visible) { OnTimer(); }
        }
        #region " Component Designer generated code "

        /// <summary>
        /// Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The clock is stopped and released with the control.
            if (disposing)
            {
                tiUcClock.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            var coverSegment = new C1.Win.C1Gauge.C1GaugeSegment();
            var progressRange = new C1.Win.C1Gauge.C1GaugeRange();
            var loadingLabel = new C1.Win.C1Gauge.C1GaugeSingleLabel();
            var _C1GaugeEllipse_19 = new C1.Win.C1Gauge.C1GaugeEllipse();
            var _C1GaugeEllipse_20 = new C1.Win.C1Gauge.C1GaugeEllipse();
            var _C1GaugeEllipse_21 = new C1.Win.C1Gauge.C1GaugeEllipse();
            this.c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
            this.RadialGauge = new C1.Win.C1Gauge.C1RadialGauge();
            ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Gauge1
            // 
            this.c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] { this.RadialGauge });
            this.c1Gauge1.Location = new System.Drawing.Point(3, 2);
            this.c1Gauge1.Name = "c1Gauge1";
            this.c1Gauge1.Size = new System.Drawing.Size(143, 142);
            this.c1Gauge1.TabIndex = 2;
            this.c1Gauge1.ViewTag = 635294053748768050L;
            // 
            // RadialGauge
            // 
            this.RadialGauge.Cap.Border.Color = System.Drawing.Color.DimGray;
            this.RadialGauge.Cap.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            this.RadialGauge.Cap.Filling.Color = System.Drawing.Color.White;
            this.RadialGauge.Cap.Filling.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.RadialGauge.Cap.Radius = 0;
            this.RadialGauge.Cap.Shadow.Visible = true;
            coverSegment.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            coverSegment.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            coverSegment.Filling.Color = System.Drawing.Color.White;
            coverSegment.Filling.Color2 = System.Drawing.Color.CornflowerBlue;
            coverSegment.Filling.Opacity = 0.6;
            coverSegment.Filling.Opacity2 = 0.1;
            coverSegment.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.ToCenter;
            coverSegment.Gradient.Falloff = C1.Win.C1Gauge.C1GaugeGradientFalloff.ExButt;
            coverSegment.HitTestable = false;
            coverSegment.InnerRadius = 130;
            coverSegment.SweepAngle = 250;
            this.RadialGauge.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] { coverSegment });
            progressRange.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.InnerInside;
            progressRange.AntiAliasing = C1.Win.C1Gauge.C1GaugeRangeAntiAliasing.High;
            progressRange.Border.Color = System.Drawing.Color.White;
            progressRange.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            progressRange.Filling.Color = System.Drawing.Color.White;
            progressRange.Filling.Color2 = System.Drawing.Color.White;
            progressRange.Location = 90;
            progressRange.To = 100;
            progressRange.ValueColors.AddRange(new C1.Win.C1Gauge.C1GaugeValueColor[] { new C1.Win.C1Gauge.C1GaugeValueColor(70, -1, System.Drawing.Color.DarkBlue, 1, 674850671352773007L) });
            progressRange.ViewTag = 673161821492509071L;
            progressRange.Width = 0;
            progressRange.Width2 = 20;
            loadingLabel.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.InnerInside;
            loadingLabel.AllowFlip = true;
            loadingLabel.Angle = 90;
            loadingLabel.Color = System.Drawing.Color.DarkBlue;
            loadingLabel.Font = new System.Drawing.Font("Algerian", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            loadingLabel.FontSize = 30;
            loadingLabel.ImmediateUpdate = true;
            loadingLabel.Location = 5;
            loadingLabel.Name = "Loading";
            loadingLabel.OrthogonalOffset = -10;
            loadingLabel.Shadow.OffsetX = 0;
            loadingLabel.Shadow.OffsetY = 10;
            loadingLabel.Shadow.Visible = true;
            loadingLabel.Text = "Loading";
            loadingLabel.Value = 5;
            loadingLabel.ValueColorFalloff = C1.Win.C1Gauge.C1GaugeValueColorFalloff.Pulse;
            loadingLabel.ValueColors.AddRange(new C1.Win.C1Gauge.C1GaugeValueColor[] { new C1.Win.C1Gauge.C1GaugeValueColor(double.NaN, -1, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128))))), 0.7, 638953271588418397L), new C1.Win.C1Gauge.C1GaugeValueColor(double.NaN, -1, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192))))), 0.7, 639234746770980215L) });
            loadingLabel.ValueFactor = 2;
            loadingLabel.ViewTag = 638671793727200955L;
            this.RadialGauge.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] { progressRange, loadingLabel });
            _C1GaugeEllipse_19.Border.Color = System.Drawing.Color.Silver;
            _C1GaugeEllipse_19.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            _C1GaugeEllipse_19.Filling.Color = System.Drawing.Color.DimGray;
            _C1GaugeEllipse_19.Filling.Color2 = System.Drawing.Color.WhiteSmoke;
            _C1GaugeEllipse_19.Filling.SwapColors = true;
            _C1GaugeEllipse_19.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.ToCenter;
            _C1GaugeEllipse_19.Height = -1.08D;
            _C1GaugeEllipse_19.HitTestable = false;
            _C1GaugeEllipse_19.Width = -1.08D;
            _C1GaugeEllipse_20.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            _C1GaugeEllipse_20.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            _C1GaugeEllipse_20.Filling.Color = System.Drawing.Color.White;
            _C1GaugeEllipse_20.Filling.Color2 = System.Drawing.Color.DimGray;
            _C1GaugeEllipse_20.Filling.SwapColors = true;
            _C1GaugeEllipse_20.Height = -1.02;
            _C1GaugeEllipse_20.HitTestable = false;
            _C1GaugeEllipse_20.Width = -1.02;
            _C1GaugeEllipse_21.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            _C1GaugeEllipse_21.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
            _C1GaugeEllipse_21.Filling.Color = System.Drawing.Color.Silver;
            _C1GaugeEllipse_21.Filling.Color2 = System.Drawing.Color.Gray;
            _C1GaugeEllipse_21.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.FocusPlus;
            _C1GaugeEllipse_21.Gradient.Falloff = C1.Win.C1Gauge.C1GaugeGradientFalloff.ExButt;
            _C1GaugeEllipse_21.Gradient.Focus = 0.08;
            _C1GaugeEllipse_21.HitTestable = false;
            this.RadialGauge.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] { _C1GaugeEllipse_19, _C1GaugeEllipse_20, _C1GaugeEllipse_21 });
            this.RadialGauge.Name = "RadialGauge";
            this.RadialGauge.Pointer.Border.Color = System.Drawing.Color.Black;
            this.RadialGauge.Pointer.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            this.RadialGauge.Pointer.CustomShape.EndWidth = 2;
            this.RadialGauge.Pointer.CustomShape.StartWidth = 10;
            this.RadialGauge.Pointer.Filling.Color = System.Drawing.Color.Black;
            this.RadialGauge.Pointer.Filling.HatchStyle = C1.Win.C1Gauge.C1GaugeHatchStyle.SolidDiamond;
            this.RadialGauge.Pointer.Length = 0;
            this.RadialGauge.Pointer.Offset = -30;
            this.RadialGauge.Pointer.Shadow.Visible = true;
            this.RadialGauge.Pointer.Shape = C1.Win.C1Gauge.C1GaugePointerShape.CustomShape;
            this.RadialGauge.Pointer.Value = 45;
            this.RadialGauge.Radius = 0.45D;
            this.RadialGauge.SweepAngle = 100;
            this.RadialGauge.ViewTag = 672035921585666447L;
            // 
            // BrironexProgressBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.c1Gauge1);
            this.Name = "BrironexProgressBarForm";
            this.Size = new System.Drawing.Size(151, 155);
            ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
