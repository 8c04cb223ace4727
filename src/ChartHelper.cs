/*
 * Builds a docked ZedGraph control holding a pie chart with one slice per supplied entry and with
 * the legend and axes hidden. The title is shown in grey only when text is given. Callers just add
 * the returned control to a form.
 */
using System.Collections.Generic;
using ZedGraph;
using System.Drawing;

namespace dotTraf {
    public class ChartHelper {

        public static ZedGraphControl CreatePie(string Title, List<PieSlice> Slices) {
            ZedGraphControl control = new ZedGraphControl();
            GraphPane gp = control.GraphPane;
            // An empty title hides the title area instead of drawing blank text.
            if (Title != string.Empty) {
                gp.Title.FontSpec = new FontSpec("Tahoma", 18f, Color.DimGray, false, false, false);

                gp.Title.Text = Title;
            } else {
                gp.Title.IsVisible = false;
            }
            gp.Legend.IsVisible = false;
            gp.XAxis.IsVisible = false;
            gp.YAxis.IsVisible = false;
            PieItem pi;
            foreach (PieSlice slice in Slices) {
                // Each slice fades from green to white at 45 degrees, is pulled 0.1 out from the
                // centre, and carries its own label.
                pi = gp.AddPieSlice(slice.Value, Color.Green, Color.White, 45f, .1, slice.Label);
                pi.LabelDetail.FontSpec = new FontSpec("Tahoma", 16f, Color.Black, false, false, false);
            }
            gp.ScaledPenWidth(12, 2);
            // Runs after all slices are added so the pane's layout reflects them.
            control.AxisChange();
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            return control;

        }
    }
}
