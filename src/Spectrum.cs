using System.Numerics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A spectrum: complex points spread evenly from a start to a stop frequency.
	/// </summary>
	public class Spectrum
	{
		private Complex[] m_yData;
		private double m_startFrequency;
		private double m_stopFrequency;

		/// <summary>
		/// Initializes a spectrum of the given points and frequency range.
		/// </summary>
		public Spectrum(Complex[] yData, double startFrequency, double stopFrequency)
		{
			m_yData = yData;
			m_startFrequency = startFrequency;
			m_stopFrequency = stopFrequency;
		}

		/// <summary>
		/// Gets the frequency of the first point.
		/// </summary>
		public double StartFrequency
		{
			get { return m_startFrequency; }
		}

		/// <summary>
		/// Gets the frequency of the last point.
		/// </summary>
		public double StopFrequency
		{
			get { return m_stopFrequency; }
		}

		/// <summary>
		/// Returns the complex points of the spectrum.
		/// </summary>
		public Complex[] GetYData()
		{
			return m_yData;
		}
	}
}
