// Stand-in for ComponentOne C1Sizer (C1.Win.C1Sizer), which is not available here. It holds only
// the members this project calls: C1SizerLight keeps a form's controls in proportion to the form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    /// <summary>
    /// Scales the bounds of the controls on the forms it is set on by the form's client size
    /// against its size when set, and the form's font too when ResizeFonts is on. Docked
    /// controls are left to their parent's layout; their children are still scaled.
    /// </summary>
    public class C1SizerLight : Component
    {
        readonly Dictionary<Form, State> forms = new Dictionary<Form, State>();

        public bool ResizeFonts { get; set; } = true;

        public void SetAutoResize(Form form, bool on)
        {
            form.Resize -= OnFormResize;
            forms.Remove(form);
            if (on)
            {
                forms[form] = new State { Size = form.ClientSize, Font = form.Font };
                form.Resize += OnFormResize;
            }
        }

        void OnFormResize(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            State st = forms[form];
            Size size = form.ClientSize;
            if (size.Width == 0 || size.Height == 0 || st.Size.Width == 0 || st.Size.Height == 0)
            {
                return;
            }
            SizeF scale = new SizeF((float)size.Width / st.Size.Width, (float)size.Height / st.Size.Height);
            if (ResizeFonts)
            {
                form.Font = new Font(st.Font.FontFamily, st.Font.Size * Math.Min(scale.Width, scale.Height), st.Font.Style, st.Font.Unit);
            }
            Apply(form, st, scale);
            st.Scale = scale;
        }

        // A control first met is given the bounds it would have at the starting size.
        void Apply(Control parent, State st, SizeF scale)
        {
            foreach (Control c in parent.Controls)
            {
                RectangleF r;
                if (!st.Start.TryGetValue(c, out r))
                {
                    r = new RectangleF(c.Left / st.Scale.Width, c.Top / st.Scale.Height, c.Width / st.Scale.Width, c.Height / st.Scale.Height);
                    st.Start[c] = r;
                }
                if (c.Dock == DockStyle.None)
                {
                    c.Bounds = Rectangle.Round(new RectangleF(r.X * scale.Width, r.Y * scale.Height, r.Width * scale.Width, r.Height * scale.Height));
                }
                Apply(c, st, scale);
            }
        }

        class State
        {
            public Size Size;
            public Font Font;
            public SizeF Scale = new SizeF(1, 1);
            public readonly Dictionary<Control, RectangleF> Start = new Dictionary<Control, RectangleF>();
        }
    }
}
