/*
 * Tests axis range, autoscale margin, log scaling and tick settings on YGraph and ComplexGraph
 * axes, checking results only through axis properties, the scaler's value-to-pixel mapping and
 * painted bitmaps. Each test builds its own graph, so no state carries between them. Several
 * asserts rest on the default Y range of -100 to 100, which a new YGraph has before any data is
 * plotted.
 */
using System;
using System.Drawing;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class AxisTests
	{
		[Fact]
		public void ABoundThatCrossesItsPartnerWaitsForItAndThrowsIfItStillCrosses()
		{
			YGraph graph = new YGraph();
			// At run time a minimum above the current maximum (150 > 100) is held back: MinValue
			// still reads -100 until MaxValue 200 makes room, and then the held 150 takes effect.
			graph.YAxis.MinValue = 150;
			Assert.Equal(-100, graph.YAxis.MinValue);
			graph.YAxis.MaxValue = 200;
			Assert.Equal(150, graph.YAxis.MinValue);
			Assert.Equal(200, graph.YAxis.MaxValue);

			// The same holds the other way round: a maximum of -10 below the default minimum waits
			// until the minimum of -20 arrives.
			graph.XAxis.MaxValue = -10;
			graph.XAxis.MinValue = -20;
			Assert.Equal(-20, graph.XAxis.MinValue);
			Assert.Equal(-10, graph.XAxis.MaxValue);

			graph.YAxis.MinValue = 300;
			// The held minimum of 300 still crosses a maximum of 250, so the second set throws,
			// and the message names the axis, the setting and the held value.
			ArgumentException e = Assert.Throws<ArgumentException>(() => graph.YAxis.MaxValue = 250);
			Assert.StartsWith(ResMgr.GetString("YAxis") + ResMgr.GetString("Setting") + ResMgr.GetString("MinValue") + ":300", e.Message);
		}

		[Fact]
		public void InDesignModeACrossingBoundThrowsAtOnce()
		{
			YGraph graph = new YGraph();
			// A site in design mode makes crossing bounds throw at once, with a message for each
			// side, and the range stays -100 to 100.
			graph.Site = new GraphTestHelper.DesignSite { Component = graph };

			ArgumentException min = Assert.Throws<ArgumentException>(() => graph.YAxis.MinValue = 100);
			ArgumentException max = Assert.Throws<ArgumentException>(() => graph.YAxis.MaxValue = -100);
			Assert.Equal(ResMgr.GetString("MinNoLessThanMax"), min.Message);
			Assert.Equal(ResMgr.GetString("MaxNoGreaterThanMin"), max.Message);
			Assert.Equal(-100, graph.YAxis.MinValue);
			Assert.Equal(100, graph.YAxis.MaxValue);
		}

		[Fact]
		public void AutoScaleMarginRescalesAPlottedGraphAndKeepsTheRangeOnTheZoomHistory()
		{
			YGraph graph = new YGraph();
			graph.PlotDefaultTrace(new double[] { 0, 200 });

			// Margins of 32 and -1 are both rejected.
			Assert.Throws<ArgumentOutOfRangeException>(() => graph.YAxis.AutoScaleMargin = 32);
			ArgumentOutOfRangeException e = Assert.Throws<ArgumentOutOfRangeException>(() => graph.YAxis.AutoScaleMargin = -1);
			Assert.Contains(ResMgr.GetString("InvalidAutoScaleMargin"), e.Message);
			// A margin of 10 on data spanning 0 to 200 widens each end by 20, which is 10% of the
			// span, giving -20 to 220.
			graph.YAxis.AutoScaleMargin = 10;
			Assert.Equal(-20, graph.YAxis.MinValue);
			Assert.Equal(220, graph.YAxis.MaxValue);

			graph.YAxis.MinValue = 0;
			graph.YAxis.MaxValue = 50;
			// The rescaled range was pushed onto the zoom history, so undoing the manual zoom to 0
			// to 50 brings -20 to 220 back.
			graph.UndoZoom();
			Assert.Equal(-20, graph.YAxis.MinValue);
			Assert.Equal(220, graph.YAxis.MaxValue);

			// Flat data gets the same margin as autoscaling gives it, and the range zooms.
			YGraph flat = new YGraph();
			flat.PlotDefaultTrace(new double[] { 5, 5, 5 });
			flat.YAxis.AutoScaleMargin = 10;
			Assert.Equal(4, flat.YAxis.MinValue);
			Assert.Equal(6, flat.YAxis.MaxValue);
			// Both new bounds lie inside 4 to 6, so neither set is held back.
			flat.YAxis.MinValue = 5.2;
			flat.YAxis.MaxValue = 5.8;
			Assert.Equal(5.8, flat.YAxis.MaxValue);
		}

		[Fact]
		public void ALogAxisMapsThroughLog10WithItsTicksAtTheDecades()
		{
			YGraph graph = new YGraph();
			graph.PlotDefaultTrace(new double[] { 1, 20, 1000 });
			graph.Graticule.YColor = Color.Magenta;
			// Data from 1 to 1000 spans three decades, so on a log axis 10 should sit one third
			// and 100 two thirds of the way up, within a pixel of rounding.
			graph.YAxis.CoordStyle = CoordStyle.Log;

			int bottom = graph.Scaler.YValueToPix(1);
			int top = graph.Scaler.YValueToPix(1000);
			Assert.InRange(graph.Scaler.YValueToPix(10), bottom - (bottom - top) / 3 - 1, bottom - (bottom - top) / 3 + 1);
			Assert.InRange(graph.Scaler.YValueToPix(100), top + (bottom - top) / 3 - 1, top + (bottom - top) / 3 + 1);
			Bitmap image = GraphTestHelper.Paint(graph);
			int x = graph.PlotArea.ScalingBound.Left + graph.PlotArea.Size.Width / 2;
			// Grid lines are drawn at decades: one is found at 100 but none at 30.
			Assert.True(GraphTestHelper.HasColorNear(image, new Point(x, graph.Scaler.YValueToPix(100)), Color.Magenta, 2));
			Assert.False(GraphTestHelper.HasColorNear(image, new Point(x, graph.Scaler.YValueToPix(30)), Color.Magenta, 2));
		}

		[Fact]
		public void ALogAxisClipsANonPositiveMinimumAndLinearGivesTheRangeBack()
		{
			YGraph graph = new YGraph();
			// A log axis cannot show -100, so the minimum is clipped to 0.1 and compared to 12
			// digits; switching back to linear restores the original -100.
			graph.YAxis.CoordStyle = CoordStyle.Log;
			Assert.Equal(0.1, graph.YAxis.MinValue, 12);
			Assert.Equal(100, graph.YAxis.MaxValue);

			graph.YAxis.CoordStyle = CoordStyle.Linear;
			Assert.Equal(-100, graph.YAxis.MinValue);
			Assert.Equal(100, graph.YAxis.MaxValue);
		}

		[Fact]
		public void InvalidTickSettingsThrowTheirMessagesAndChangeNothing()
		{
			YAxis axis = new ComplexGraph().YAxis;
			ArgumentOutOfRangeException spacing = Assert.Throws<ArgumentOutOfRangeException>(() => axis.MajorTickSpacing = 0);
			Assert.Contains(ResMgr.GetString("RequirePositive"), spacing.Message);
			Assert.Equal(ResMgr.GetString("NoLessThan0"), Assert.Throws<ArgumentException>(() => axis.MajorTickLength = -1).Message);
			Assert.Equal(ResMgr.GetString("NoLessThan0"), Assert.Throws<ArgumentException>(() => axis.MinorTickLength = -1).Message);
			Assert.Equal(ResMgr.GetString("NoLessThan0"), Assert.Throws<ArgumentException>(() => axis.MinorTicksPerMajorTick = -1).Message);
			// None of the rejected sets changed the defaults.
			Assert.Equal(25, axis.MajorTickSpacing);
			Assert.Equal(6, axis.MajorTickLength);
			Assert.Equal(3, axis.MinorTickLength);
			Assert.Equal(5, axis.MinorTicksPerMajorTick);
		}

		[Fact]
		public void TheTickSpacingKeepsMinorTicksTwoPixelsApartAndMajorTicksWithinHalfThePlot()
		{
			ComplexGraph graph = new ComplexGraph();
			// Two pixels are taken off before halving the plot height.
			int half = (graph.PlotArea.ScalingBound.Height - 2) / 2;
			foreach(double max in new double[] { 1, 10000 })
			{
				graph.YAxis.MinValue = 0;
				graph.YAxis.MaxValue = max;
				double spacing = graph.YAxis.MajorTickSpacing;
				// The lower bound is 5 minor ticks per major tick, each at least 2 pixels apart;
				// the bound is checked for both a tiny and a large range.
				Assert.InRange(spacing, 2 * 5 * graph.Scaler.YPixToYDelta(1), graph.Scaler.YPixToYDelta(half));
			}
		}
	}
}
