/*
 * Checks that showing the trace legend widens the left margin and sits left of the plot area. It
 * also checks that the legend lists visible traces in their line colors and leaves hidden ones
 * out.
 */
using System.Drawing;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class TraceLegendTests
	{
		[Fact]
		public void TheLegendTakesMarginAndListsEachVisibleTraceInItsColor()
		{
			YGraph graph = new YGraph();
			YTrace second = new YTrace();
			YTrace hidden = new YTrace();
			graph.Traces.Add(second);
			graph.Traces.Add(hidden);
			second.Line.Color = Color.Red;
			hidden.Line.Color = Color.Green;
			hidden.Visible = false;
			graph.PlotDefaultTrace(new double[] { 1, 2 });
			second.SetData(new double[] { 2, 1 });
			graph.PlotAll();

			graph.TraceLegend.Visible = true;
			// The margin is expected to grow from 78 to 148 while the legend shows, and to return
			// to 78 when it is hidden.
			Assert.Equal(148, graph.MarginLeft);
			Bitmap image = GraphTestHelper.Paint(graph);
			TraceLegend legend = graph.TraceLegend;
			Assert.True(legend.Bound.Right < graph.PlotArea.ScalingBound.Left);
			for(int row = 0; row < 3; row++)
			{
				// Samples 10 pixels in, at the middle of each row, 2 pixels below the legend's
				// top: with a LineHeight of 16, row 1 samples Location.Y + 2 + 24.
				Point sample = new Point(legend.Location.X + 10, (int)(legend.Location.Y + 2 + (row + 0.5) * legend.LineHeight));
				Assert.Equal(row == 0, GraphTestHelper.HasColorNear(image, sample, Color.Blue, 2));
				Assert.Equal(row == 1, GraphTestHelper.HasColorNear(image, sample, Color.Red, 2));
				Assert.False(GraphTestHelper.HasColorNear(image, sample, Color.Green, 2));
			}

			graph.TraceLegend.Visible = false;
			Assert.Equal(78, graph.MarginLeft);
		}
	}
}
