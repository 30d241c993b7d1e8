/*
 * Checks how YGraph scales its axes to plotted traces, assigns trace styles, clips drawing to the
 * plot area, draws the graticule and sizes the plot area. Most checks paint into a bitmap and look
 * for known colors near pixels computed through graph.Scaler.
 */
using System.Drawing;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class YGraphTests
	{
		/// <summary>
		/// Value i is slope * i + offset; Ramp(101, 2, -50) runs from -50 at index 0 to 150 at
		/// index 100.
		/// </summary>
		private static double[] Ramp(int count, double slope, double offset)
		{
			double[] ramp = new double[count];
			for(int i = 0; i < count; i++)
			{
				ramp[i] = slope * i + offset;
			}
			return ramp;
		}

		[Fact]
		public void PlotDefaultTraceScalesTheAxesToARampAndPaintsItInTheTraceColor()
		{
			YGraph graph = new YGraph();
			double[] ramp = Ramp(101, 2, -50);
			graph.PlotDefaultTrace(ramp);

			// X spans the point indices 0 to 100 and Y the data extremes, with no padding for a
			// sloped trace.
			Assert.Equal(0, graph.XAxis.MinValue);
			Assert.Equal(100, graph.XAxis.MaxValue);
			Assert.Equal(-50, graph.YAxis.MinValue);
			Assert.Equal(150, graph.YAxis.MaxValue);
			Bitmap image = GraphTestHelper.Paint(graph);
			Color color = graph.Traces[0].Line.Color;
			foreach(int i in new int[] { 10, 50, 90 })
			{
				Point point = new Point(graph.Scaler.XValueToPix(i), graph.Scaler.YValueToPix(ramp[i]));
				Assert.True(GraphTestHelper.HasColorNear(image, point, color, 1), "trace pixel at index " + i);
			}
		}

		[Fact]
		public void PlotAllTakesTheExtentsOfEveryTraceFloatOrDouble()
		{
			YGraph graph = new YGraph();
			graph.PlotDefaultTrace(new float[] { 1, 2, 3 });
			YTrace second = new YTrace();
			graph.Traces.Add(second);
			second.SetData(Ramp(11, 10, -20));
			graph.PlotAll();

			// The axes take the union of both traces. X runs up to the second trace's last index,
			// 10, and Y runs from -20 to 10 * 10 - 20 = 80, which contains the float trace's 1 to
			// 3.
			Assert.Equal(0, graph.XAxis.MinValue);
			Assert.Equal(10, graph.XAxis.MaxValue);
			Assert.Equal(-20, graph.YAxis.MinValue);
			Assert.Equal(80, graph.YAxis.MaxValue);
			Assert.True(second.DataPlotted);
		}

		[Fact]
		public void AFlatTraceGetsAMarginOfAFifthOfItsValue()
		{
			YGraph graph = new YGraph();
			graph.PlotDefaultTrace(new double[] { 50, 50, 50 });

			// A constant 50 has no span, so the range is padded by 50 / 5 = 10 each way.
			Assert.Equal(40, graph.YAxis.MinValue);
			Assert.Equal(60, graph.YAxis.MaxValue);
			Assert.Equal(10, graph.YAxis.MajorTickSpacing);
		}

		[Fact]
		public void AnAddedTraceTakesTheShapeAndColorOfItsIndexUnlessTheUserSetThem()
		{
			YGraph graph = new YGraph();
			YTrace automatic = new YTrace();
			YTrace chosen = new YTrace();
			chosen.Points.Type = ShapeStyle.Star;
			graph.Traces.Add(automatic);
			graph.Traces.Add(chosen);

			// The default trace holds index 0, so the first added trace gets index 1 with the Box
			// shape and red. The second gets index 2 and is shown as Trace3.
			Assert.Equal(1, automatic.TraceIndex);
			Assert.Equal(ShapeStyle.Box, automatic.Points.Type);
			Assert.Equal(Color.Red, automatic.Points.Color);
			Assert.Equal(ShapeStyle.Star, chosen.Points.Type);
			Assert.Equal("Trace3", chosen.DisplayName);
		}

		[Fact]
		public void TracesAreClippedToThePlotArea()
		{
			YGraph graph = new YGraph();
			graph.PlotDefaultTrace(Ramp(101, 1, 0));
			// Cutting both maxima to 50 pushes half of the 0 to 100 ramp off the plot area, so any
			// blue line pixel outside ScalingBound would mean unclipped drawing.
			graph.XAxis.MaxValue = 50;
			graph.YAxis.MaxValue = 50;
			graph.Traces[0].Points.Visible = true;
			graph.Traces[0].Points.Color = Color.Green;
			graph.Traces[0].FillBarStyle.Visible = true;
			graph.Traces[0].FillBarStyle.Color = Color.Orange;

			Bitmap image = GraphTestHelper.Paint(graph);
			Rectangle area = graph.PlotArea.ScalingBound;
			Assert.Equal(0, GraphTestHelper.CountColor(image, area, Color.Blue, false));
			Assert.True(GraphTestHelper.CountColor(image, area, Color.Blue, true) > 0);
			Assert.True(GraphTestHelper.CountColor(image, area, Color.Green, true) > 0);
			Assert.True(GraphTestHelper.CountColor(image, area, Color.Orange, true) > 0);
		}

		[Fact]
		public void TheGraticuleFollowsGridStyle()
		{
			YGraph graph = new YGraph();
			graph.PlotDefaultTrace(Ramp(101, 0, 0));
			graph.Graticule.XColor = Color.Magenta;
			graph.Graticule.YColor = Color.Cyan;
			Rectangle area = graph.PlotArea.ScalingBound;

			graph.Graticule.GridStyle = GridStyle.Both;
			Bitmap both = GraphTestHelper.Paint(graph);
			graph.Graticule.GridStyle = GridStyle.VerticalOnly;
			Bitmap vertical = GraphTestHelper.Paint(graph);
			graph.Graticule.GridStyle = GridStyle.None;
			Bitmap none = GraphTestHelper.Paint(graph);

			// Magenta X lines show in Both and VerticalOnly, cyan Y lines only in Both, and
			// magenta is absent in None.
			Assert.True(GraphTestHelper.CountColor(both, area, Color.Magenta, true) > 0);
			Assert.True(GraphTestHelper.CountColor(both, area, Color.Cyan, true) > 0);
			Assert.True(GraphTestHelper.CountColor(vertical, area, Color.Magenta, true) > 0);
			Assert.Equal(0, GraphTestHelper.CountColor(vertical, area, Color.Cyan, true));
			Assert.Equal(0, GraphTestHelper.CountColor(none, area, Color.Magenta, true));
		}

		[Fact]
		public void ThePlotAreaFollowsTheClientSizeLessTheMargins()
		{
			YGraph graph = new YGraph();
			graph.Size = new Size(600, 450);
			graph.MarginTop = 30;

			// The expected values imply margins of 78 left, 20 right and 45 bottom, giving a 502
			// by 375 area. The X pixel range then runs from 79 to 578, and the Y axis ends at 403.
			Assert.Equal(new Size(600 - 78 - 20, 450 - 30 - 45), graph.PlotArea.Size);
			Assert.Equal(78 + 1, graph.XAxis.MinPix);
			Assert.Equal(78 + 502 - 2, graph.XAxis.MaxPix);
			Assert.Equal(30 + 375 - 2, graph.YAxis.MaxPix);
		}
	}
}
