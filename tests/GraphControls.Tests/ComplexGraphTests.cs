/*
 * Tests the complex and magnitude spectrum graphs by plotting data, reading the autoscaled ranges
 * and trace arrays, and probing a painted bitmap at scaler-mapped points. The last test checks
 * EngineeringFormatter's custom format strings under the invariant culture.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Numerics;
using System.Threading;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class ComplexGraphTests
	{
		[Fact]
		public void ComplexGraphPlotsTheImaginaryAgainstTheRealPart()
		{
			ComplexGraph graph = new ComplexGraph();
			// 65 points over 64 steps, so the last point repeats the first and closes the circle
			// of radius 2.
			Complex[] circle = new Complex[65];
			for(int i = 0; i < circle.Length; i++)
			{
				circle[i] = Complex.FromPolarCoordinates(2, 2 * Math.PI * i / 64);
			}
			graph.PlotDefaultTrace(circle);

			// The autoscaled range is exactly ±2 to 6 digits, with no margin added.
			Assert.Equal(-2, graph.XAxis.MinValue, 6);
			Assert.Equal(2, graph.XAxis.MaxValue, 6);
			Assert.Equal(-2, graph.YAxis.MinValue, 6);
			Assert.Equal(2, graph.YAxis.MaxValue, 6);
			Bitmap image = GraphTestHelper.Paint(graph);
			// Points 8, 16 and 40 lie at 45, 90 and 225 degrees, and each must be drawn in blue
			// within one pixel.
			foreach(int i in new int[] { 8, 16, 40 })
			{
				Point point = new Point(graph.Scaler.XValueToPix(circle[i].Real), graph.Scaler.YValueToPix(circle[i].Imaginary));
				Assert.True(GraphTestHelper.HasColorNear(image, point, Color.Blue, 1), "circle point " + i);
			}
		}

		[Fact]
		public void MagnitudeSpectrumGraphPlotsTheMagnitudeAgainstEvenlySpreadFrequencies()
		{
			MagnitudeSpectrumGraph graph = new MagnitudeSpectrumGraph();
			Complex[] bins = new Complex[101];
			bins[20] = new Complex(30, 40);
			bins[60] = new Complex(0, -10);
			// 101 bins from 1000 to 6000 give 50 per bin, so bin 20 sits at 2000; its magnitude is
			// |30+40i| = 50, and |-10i| = 10 at bin 60.
			graph.PlotDefaultTrace(new Spectrum(bins, 1000, 6000));

			SpectrumTrace trace = graph.Traces[0];
			Assert.Equal(2000, trace.XDataF[20]);
			Assert.Equal(50, trace.YDataF[20]);
			Assert.Equal(10, trace.YDataF[60]);
			Assert.Equal(1000, graph.XAxis.MinValue);
			Assert.Equal(6000, graph.XAxis.MaxValue);
			// The magnitude axis autoscales to exactly 0 to 50.
			Assert.Equal(0, graph.YAxis.MinValue);
			Assert.Equal(50, graph.YAxis.MaxValue);
			Bitmap image = GraphTestHelper.Paint(graph);
			Point peak = new Point(graph.Scaler.XValueToPix(2000), graph.Scaler.YValueToPix(50));
			Assert.True(GraphTestHelper.HasColorNear(image, peak, Color.Blue, 1));
		}

		[Fact]
		public void OnlyEveryTicksPerLabelthMajorTickCarriesALabel()
		{
			MagnitudeSpectrumGraph graph = new MagnitudeSpectrumGraph();
			graph.Size = new Size(800, 300);
			graph.PlotDefaultTrace(new Complex[] { 1, 2, 3 }, 0, 6000);
			Bitmap image = GraphTestHelper.Paint(graph);
			// Labels start just below the major ticks; each probe sits 6 pixels lower and looks
			// for ink within 5 pixels.
			int labelsTop = graph.PlotArea.ScalingBound.Bottom + graph.XAxis.MajorTickLength + 2;

			Assert.True(GraphTestHelper.HasInkNear(image, new Point(graph.Scaler.XValueToPix(1500), labelsTop + 6), 5));
			// Major ticks at 500 and 1000 carry no label, but the one at 1500 does.
			Assert.False(GraphTestHelper.HasInkNear(image, new Point(graph.Scaler.XValueToPix(500), labelsTop + 6), 5));
			Assert.False(GraphTestHelper.HasInkNear(image, new Point(graph.Scaler.XValueToPix(1000), labelsTop + 6), 5));
		}

		[Fact]
		public void TheEngineeringFormatterWritesPrefixesAndExponentsAndLeavesOtherFormatsToDotNet()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// The invariant culture fixes the decimal point; the finally block restores the
			// caller's culture.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				EngineeringFormatter formatter = new EngineeringFormatter();
				Func<string, double, string> format = (f, v) => string.Format(formatter, "{0:" + f + "}", v);
				// A gives an SI prefix with 4 significant digits; 999.96 rounds up to the next
				// prefix as 1.000k.
				Assert.Equal("1.235k", format("A4", 1234.5));
				Assert.Equal("-12.35m", format("A4", -0.012345));
				Assert.Equal("1.000k", format("A4", 999.96));
				// With t, trailing zeros are dropped, so 1000 gives 1k rather than 1.000k.
				Assert.Equal("1k", format("At4", 1000));
				// M writes an exponent that is a multiple of 3, while S writes plain scientific
				// form.
				Assert.Equal("12.34E+3", format("M4", 12340));
				Assert.Equal("500E-3", format("Mt4", 0.5));
				Assert.Equal("1.234E+4", format("S4", 12340));
				// G and E2 are standard .NET formats and pass through unchanged.
				Assert.Equal("0.5", format("G", 0.5));
				Assert.Equal("1.23E+004", format("E2", 12345));
				// A non-digit precision and an unknown letter both throw.
				Assert.Throws<FormatException>(() => format("Ax", 1));
				Assert.Throws<FormatException>(() => format("Q", 1));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
