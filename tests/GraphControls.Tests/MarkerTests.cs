/*
 * Tests markers on a 101-point trace where point i holds 3 * i, so a marker's Y is three times its
 * index. It covers where markers are painted, the readout row count, clamping of point indices,
 * behaviour after the trace shrinks, refused formats and thicknesses, and repaints on edits.
 */
using System;
using System.Drawing;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class MarkerTests
	{
		private static YGraph RampGraph()
		{
			YGraph graph = new YGraph();
			double[] ramp = new double[101];
			for(int i = 0; i < ramp.Length; i++)
			{
				ramp[i] = 3 * i;
			}
			graph.PlotDefaultTrace(ramp);
			return graph;
		}

		[Fact]
		public void MarkersStandOnTheirPointsAndTheReadoutHasARowPerMarkerAndDelta()
		{
			YGraph graph = RampGraph();
			Marker marker = new Marker();
			Marker delta = new Marker();
			graph.Traces[0].Markers.Add(marker);
			graph.Traces[0].Markers.Add(delta);
			marker.PointIndex = 10;
			delta.PointIndex = 30;
			marker.DeltaMarkers.Add(delta);
			graph.MarkerDisplay.Visible = true;

			// X is the point index and Y is the value at that index: index 10 gives 3 * 10 = 30,
			// and the delta's index 30 gives 90.
			Assert.Equal(10, marker.X);
			Assert.Equal(30, marker.Y);
			Assert.Equal(90, delta.Y);
			Bitmap image = GraphTestHelper.Paint(graph);
			Point point = new Point(graph.Scaler.XValueToPix(10), graph.Scaler.YValueToPix(30));
			// Looks 5 pixels above the point's pixel, within 1 pixel, for the marker's shape
			// color, so the shape has to reach above the point itself.
			Assert.True(GraphTestHelper.HasColorNear(image, new Point(point.X, point.Y - 5), marker.Shape.Color, 1));
			// One marker with one delta is expected to give three readout rows.
			Assert.Equal(3, graph.MarkerDisplay.LineCount);
			Assert.Equal("Mkr1", marker.DisplayName);
			Assert.Equal("G", marker.XFormat);
			Assert.Equal("A4", marker.YFormat);

			// An index past the end clamps to the last point, 100, whose value is 300.
			delta.PointIndex = 500;
			Assert.Equal(100, delta.PointIndex);
			Assert.Equal(300, delta.Y);
		}

		[Fact]
		public void MarkersKeepWorkingWhenTheirTraceGetsFewerPoints()
		{
			YGraph graph = RampGraph();
			Marker marker = new Marker();
			Marker delta = new Marker();
			graph.Traces[0].Markers.Add(marker);
			graph.Traces[0].Markers.Add(delta);
			marker.PointIndex = 5;
			delta.PointIndex = 95;
			marker.DeltaMarkers.Add(delta);
			graph.MarkerDisplay.Visible = true;
			GraphTestHelper.Paint(graph);

			// Replotting with 11 points leaves the delta's index 95 beyond the data. The readout
			// is expected to drop to one row, and a new index of 8 still reads 3 * 8 = 24.
			graph.PlotDefaultTrace(new double[] { 0, 3, 6, 9, 12, 15, 18, 21, 24, 27, 30 });
			GraphTestHelper.Paint(graph);
			Assert.Equal(1, graph.MarkerDisplay.LineCount);
			delta.PointIndex = 8;
			Assert.Equal(24, delta.Y);
		}

		[Fact]
		public void ARejectedFormatOrThicknessThrowsAndKeepsTheOldValue()
		{
			Marker marker = new Marker();
			marker.XFormat = "A4";
			ArgumentException format = Assert.Throws<ArgumentException>(() => marker.XFormat = "Ax");
			Assert.StartsWith(ResMgr.GetString("InvalidFormat"), format.Message);
			Assert.Equal("A4", marker.XFormat);

			ArgumentException thickness = Assert.Throws<ArgumentException>(() => marker.Shape.LineThickness = 0);
			Assert.Equal(ResMgr.GetString("RequirePositive"), thickness.Message);
			Assert.Equal(1, marker.Shape.LineThickness);
		}

		[Fact]
		public void AChangeOfAMarkerOrItsShapeRepaintsTheGraph()
		{
			YGraph graph = RampGraph();
			// Reading Handle creates the window handle; without one, Invalidate raises no
			// Invalidated event and the counter would stay zero.
			IntPtr handle = graph.Handle;
			Marker marker = new Marker(new Shape(), new Line(), new Line(), true, "A4", "", "A4", "", "Peak");
			graph.Traces[0].Markers.Add(marker);
			// Painting before subscribing keeps invalidations from setup out of the count.
			GraphTestHelper.Paint(graph);
			int repaints = 0;
			graph.Invalidated += delegate { repaints++; };

			marker.Shape.Color = Color.Green;
			Assert.True(repaints > 0);
			repaints = 0;
			marker.YUnits = "V";
			Assert.True(repaints > 0);
		}
	}
}
