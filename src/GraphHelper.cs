using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace dotTraf
{
  /// <summary>
  /// This class has a static method to create simple-style charts, like
  /// pie charts.
  /// </summary>
  public static class GraphHelper
  {
    /// <summary>
    /// Creates a pie chart control with a title and the given slices.
    /// It returns a proper ZedGraph control docked to fill its parent.
    /// </summary>
    /// <param name="Title">Title of the chart.</param>
    /// <param name="Slices">Array of slices with their values, colors and labels.</param>
    /// <param name="ShowLegend">True if legend should be shown.</param>
    public static ZedGraphControl GetPieChart(String Title, PieSlice[] Slices, Boolean ShowLegend)
    {
      ZedGraphControl zgc = new ZedGraphControl();

      GraphPane myPane = zgc.GraphPane;

      myPane.Title.Text = Title;
      myPane.Title.FontSpec.IsItalic = true;
      myPane.Title.FontSpec.Size = 16.0f;
      myPane.Title.FontSpec.Family = "Tahoma";
      // The pane is filled with a white-to-light-blue gradient at 45 degrees; the chart area is
      // left unfilled so the gradient shows through.
      myPane.Fill = new Fill(Color.White, Color.FromArgb(192, 192, 255), 45.0f);
      myPane.Chart.Fill.Type = FillType.None;
      myPane.Legend.Position = LegendPos.InsideBotLeft;
      myPane.Legend.FontSpec.Size = 10.0f;
      myPane.Legend.IsHStack = false;
      myPane.Legend.IsVisible = ShowLegend;

      foreach (PieSlice Slice in Slices)
      {
        // Each slice gets a two-colour gradient and is pulled 0.2 out from the centre. Slices are
        // added in array order, and an empty array gives a chart with only a title.
        myPane.AddPieSlice(Slice.Value, Slice.FirstColor, Slice.SecondColor, 45.0f, 0.2, Slice.Label);
      }
      
      // Recalculates the pane layout after all data has been added.
      zgc.AxisChange();
      zgc.Dock = DockStyle.Fill;
      
      return zgc;
    }
  }
}
