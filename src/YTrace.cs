using System;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A trace of samples whose X values are their indices, 0 to n-1.
	/// </summary>
	public class YTrace : Trace
	{
		/// <summary>
		/// Initializes an empty trace.
		/// </summary>
		public YTrace()
		{
		}

		/// <summary>
		/// Sets float samples; X runs from 0 to n-1. Call the graph's PlotAll to show them.
		/// </summary>
		public void SetData(float[] yData)
		{
			float[] xData = new float[yData.Length];
			for(int i = 0; i < xData.Length; i++)
			{
				xData[i] = i;
			}
			SetFloatData(xData, (float[])yData.Clone(), DataSetType.Float);
		}

		/// <summary>
		/// Sets double samples; X runs from 0 to n-1. Call the graph's PlotAll to show them.
		/// </summary>
		public void SetData(double[] yData)
		{
			double[] xData = new double[yData.Length];
			for(int i = 0; i < xData.Length; i++)
			{
				xData[i] = i;
			}
			SetDoubleData(xData, (double[])yData.Clone());
		}
	}
}
