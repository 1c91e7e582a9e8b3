// Stands in for the Small Basic library: the graphics window, a real Windows Forms window, and the
// shapes drawn in it.
namespace Microsoft.SmallBasic.Library {
    public static class GraphicsWindow {
        internal static readonly System.Lazy<System.Windows.Forms.Form> Window = new System.Lazy<System.Windows.Forms.Form>(Open);

        public static Primitive Width {
            get { return Window.Value.ClientSize.Width; }
        }

        public static Primitive Height {
            get { return Window.Value.ClientSize.Height; }
        }

        // The window runs on a foreground thread of its own, so it stays open after the program's
        // last line, and closing it ends the program.
        private static System.Windows.Forms.Form Open() {
            System.Windows.Forms.Form form = null;
            System.Threading.ManualResetEvent shown = new System.Threading.ManualResetEvent(false);
            new System.Threading.Thread(() => {
                form = new System.Windows.Forms.Form();
                form.ClientSize = new System.Drawing.Size(640, 480);
                form.Paint += Shapes.Paint;
                form.Shown += (sender, e) => shown.Set();
                form.FormClosed += (sender, e) => System.Environment.Exit(0);
                System.Windows.Forms.Application.Run(form);
            }).Start();
            shown.WaitOne();
            return form;
        }
    }

    public static class Shapes {
        private static readonly System.Collections.Generic.Dictionary<string, System.Drawing.RectangleF> ellipses = new System.Collections.Generic.Dictionary<string, System.Drawing.RectangleF>();

        public static Primitive AddEllipse(Primitive width, Primitive height) {
            string name;
            lock (ellipses) {
                name = "Ellipse" + (ellipses.Count + 1);
                ellipses[name] = new System.Drawing.RectangleF(0f, 0f, (float)width.ToNumber(), (float)height.ToNumber());
            }
            Redraw();
            return name;
        }

        // Puts the shape's top-left corner at x, y.
        public static void Move(Primitive shapeName, Primitive x, Primitive y) {
            lock (ellipses) {
                // A name with no shape throws KeyNotFoundException in this stub, unlike Small
                // Basic, which ignores it.
                System.Drawing.RectangleF bounds = ellipses[shapeName.ToString()];
                bounds.Location = new System.Drawing.PointF((float)x.ToNumber(), (float)y.ToNumber());
                ellipses[shapeName.ToString()] = bounds;
            }
            Redraw();
        }

        private static void Redraw() {
            System.Windows.Forms.Form form = GraphicsWindow.Window.Value;
            form.BeginInvoke(new System.Windows.Forms.MethodInvoker(form.Invalidate));
        }

        internal static void Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            lock (ellipses) {
                foreach (System.Drawing.RectangleF bounds in ellipses.Values) {
                    e.Graphics.FillEllipse(System.Drawing.Brushes.SlateBlue, bounds);
                }
            }
        }
    }
}
