/*
 * Drives a graph through mouse drags and context menu clicks, sent straight to the protected
 * handlers by GraphTestHelper, and checks the resulting axis ranges, marker indices and modes. The
 * ramps run 0 to 100 over indices 0 to 100, so data X and Y share a scale and Pixel turns a data
 * point into the control coordinates a drag needs.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class MouseTests
	{
		private static YGraph RampGraph(bool rising)
		{
			YGraph graph = new YGraph();
			double[] ramp = new double[101];
			for(int i = 0; i < ramp.Length; i++)
			{
				ramp[i] = rising ? i : 100 - i;
			}
			graph.PlotDefaultTrace(ramp);
			return graph;
		}

		private static Point Pixel(GraphBase graph, double x, double y)
		{
			return new Point(graph.Scaler.XValueToPix(x), graph.Scaler.YValueToPix(y));
		}

		/// <summary>
		/// Builds a fresh menu on each call and takes the first item with that text; First throws
		/// if the current options leave the item out.
		/// </summary>
		private static ToolStripItem MenuItem(GraphBase graph, string text)
		{
			return graph.BuildContextMenu().Items.Cast<ToolStripItem>().First(item => item.Text == text);
		}

		[Fact]
		public void AZoomBoxGivesTheAxesItsRangeAndUndoZoomGivesTheOldRangeBack()
		{
			YGraph graph = RampGraph(true);
			Marker marker = new Marker();
			graph.Traces[0].Markers.Add(marker);
			marker.PointIndex = 5;

			// The box spans data (40, 70) to (60, 30), and the axes are expected to take 40 to 60
			// and 30 to 70, compared to 0 decimal places because the ends pass through pixel
			// rounding.
			GraphTestHelper.Drag(graph, Pixel(graph, 40, 70), Pixel(graph, 60, 30));
			Assert.Equal(40, graph.XAxis.MinValue, 0);
			Assert.Equal(60, graph.XAxis.MaxValue, 0);
			Assert.Equal(30, graph.YAxis.MinValue, 0);
			Assert.Equal(70, graph.YAxis.MaxValue, 0);
			// The marker at index 5 falls outside the new X range and is expected to land at index
			// 40 or 41.
			Assert.InRange(marker.PointIndex, 40, 41);

			MenuItem(graph, "Undo Zoom").PerformClick();
			Assert.Equal(0, graph.XAxis.MinValue);
			Assert.Equal(100, graph.XAxis.MaxValue);
			Assert.Equal(0, graph.YAxis.MinValue);
			Assert.Equal(100, graph.YAxis.MaxValue);
		}

		[Fact]
		public void APanDragShiftsBothAxesAndADisabledGraphIgnoresDrags()
		{
			YGraph graph = RampGraph(true);
			graph.Mode = MouseMode.Pan;
			// dx and dy are the data spans of the 50 and 20 pixels the drag moves, read before the
			// drag changes the scale.
			double dx = graph.Scaler.XPixToXDelta(50);
			double dy = graph.Scaler.YPixToYDelta(20);

			GraphTestHelper.Drag(graph, new Point(200, 150), new Point(250, 170));
			// Both ends of X shift by -dx and both ends of Y by +dy, so each span stays 100.
			Assert.Equal(-dx, graph.XAxis.MinValue, 9);
			Assert.Equal(100 - dx, graph.XAxis.MaxValue, 9);
			Assert.Equal(dy, graph.YAxis.MinValue, 9);
			Assert.Equal(100 + dy, graph.YAxis.MaxValue, 9);

			graph.Mode = MouseMode.Disabled;
			GraphTestHelper.Drag(graph, new Point(200, 150), new Point(250, 170));
			Assert.Equal(-dx, graph.XAxis.MinValue, 9);
		}

		[Fact]
		public void DraggingTheNearestMarkerMovesItAndItsLinkedMarkers()
		{
			YGraph graph = RampGraph(true);
			YTrace falling = new YTrace();
			graph.Traces.Add(falling);
			double[] values = new double[101];
			for(int i = 0; i < values.Length; i++)
			{
				values[i] = 100 - i;
			}
			falling.SetData(values);
			graph.PlotAll();
			Marker near = new Marker();
			Marker far = new Marker();
			Marker linked = new Marker();
			graph.Traces[0].Markers.Add(near);
			graph.Traces[0].Markers.Add(far);
			falling.Markers.Add(linked);
			near.PointIndex = 10;
			far.PointIndex = 90;
			near.LinkedMarkers.Add(linked);
			graph.Mode = MouseMode.MoveMarker;

			// The drag starts at (12, 12), nearest to near at (10, 10), and ends at (70, 70). near
			// moves to index 70 while far stays at 90, and linked on the falling trace follows to
			// index 70, where 100 - 70 = 30.
			GraphTestHelper.Drag(graph, Pixel(graph, 12, 12), Pixel(graph, 70, 70));
			Assert.Same(near, graph.TrackableMarker);
			Assert.Equal(70, near.PointIndex);
			Assert.Equal(90, far.PointIndex);
			Assert.Equal(70, linked.PointIndex);
			Assert.Equal(30, linked.Y);

			// Dragging the same marker again keeps it the tracking one.
			GraphTestHelper.Drag(graph, Pixel(graph, 70, 70), Pixel(graph, 50, 50));
			Assert.Same(near, graph.TrackableMarker);
			Assert.True(near.TrackingEnabled);
			Assert.Equal(50, near.PointIndex);
		}

		[Fact]
		public void TheContextMenuShowsTheItemsThatItsOptionsTurnOn()
		{
			YGraph graph = RampGraph(true);
			graph.ContextMenuOptions = ContextMenuOptions.ShowUndoZoom | ContextMenuOptions.ShowCopy;
			// Only items whose flags are set appear, in a fixed order.
			Assert.Equal(new[] { "Undo Zoom", "Copy" }, graph.BuildContextMenu().Items.Cast<ToolStripItem>().Select(item => item.Text));

			graph.ContextMenuOptions = ContextMenuOptions.ShowAll;
			Assert.Equal(new[] { "Autoscale", "Zoom In", "Undo Zoom", "Print", "View Marker", "Copy", "Save" },
				graph.BuildContextMenu().Items.Cast<ToolStripItem>().Select(item => item.Text));
			MenuItem(graph, "View Marker").PerformClick();
			Assert.True(graph.MarkerDisplay.Visible);
			graph.Mode = MouseMode.Pan;
			// Zoom In switches the mode away from Pan; Autoscale then restores the hand-set X
			// maximum of 50 to the data's 100.
			MenuItem(graph, "Zoom In").PerformClick();
			Assert.Equal(MouseMode.ZoomIn, graph.Mode);
			graph.XAxis.MaxValue = 50;
			MenuItem(graph, "Autoscale").PerformClick();
			Assert.Equal(100, graph.XAxis.MaxValue);
		}
	}
}
