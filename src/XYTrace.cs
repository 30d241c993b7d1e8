using System.Numerics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A trace of complex points: X is the real part and Y the imaginary part.
	/// </summary>
	public class XYTrace : Trace
	{
		/// <summary>
		/// Initializes an empty trace.
		/// </summary>
		public XYTrace()
		{
		}

		/// <summary>
		/// Sets complex points. Call the graph's PlotAll to show them.
		/// </summary>
		public void SetData(Complex[] complexData)
		{
			float[] xData = new float[complexData.Length];
			float[] yData = new float[complexData.Length];
			for(int i = 0; i < complexData.Length; i++)
			{
				xData[i] = (float)complexData[i].Real;
				yData[i] = (float)complexData[i].Imaginary;
			}
			SetFloatData(xData, yData, DataSetType.Complex);
		}
	}
}
