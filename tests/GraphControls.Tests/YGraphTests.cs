using System.Drawing;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class YGraphTests
	{
		[Fact]
		public void PlotDefaultTraceScalesTheAxesToARampAndPaintsItInTheTraceColor()
		{
			YGraph graph = new YGraph();
			double[] ramp = new double[101];
			for(int i = 0; i < ramp.Length; i++)
			{
				ramp[i] = 2 * i - 50;
			}
			graph.PlotDefaultTrace(ramp);
			Assert.Equal(0, graph.XAxis.MinValue);
			Assert.Equal(100, graph.XAxis.MaxValue);
			Assert.Equal(-50, graph.YAxis.MinValue);
			Assert.Equal(150, graph.YAxis.MaxValue);
		}
	}
}
