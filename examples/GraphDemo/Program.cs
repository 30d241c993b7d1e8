using System;
using System.Drawing;
using System.Numerics;
using System.Windows.Forms;
using Agilent.TMFrameworkInternal.DataVisualization;

namespace GraphDemo
{
	/// <summary>
	/// A form with a YGraph of a sine, a ComplexGraph of a circle and a MagnitudeSpectrumGraph
	/// of a few tones, with a marker on the spectrum's highest peak and the trace legend shown.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "Graph controls";
			form.ClientSize = new Size(1000, 660);

			YGraph yGraph = new YGraph();
			yGraph.SetBounds(0, 0, 500, 330);
			double[] sine = new double[200];
			for(int i = 0; i < sine.Length; i++)
			{
				sine[i] = Math.Sin(2 * Math.PI * i / 50);
			}
			yGraph.Traces[0].DisplayName = "Sine";
			yGraph.TraceLegend.Visible = true;
			yGraph.PlotDefaultTrace(sine);

			ComplexGraph complexGraph = new ComplexGraph();
			complexGraph.SetBounds(500, 0, 500, 330);
			Complex[] circle = new Complex[65];
			for(int i = 0; i < circle.Length; i++)
			{
				circle[i] = Complex.FromPolarCoordinates(1, 2 * Math.PI * i / (circle.Length - 1));
			}
			complexGraph.PlotDefaultTrace(circle);

			MagnitudeSpectrumGraph spectrumGraph = new MagnitudeSpectrumGraph();
			spectrumGraph.SetBounds(0, 330, 1000, 330);
			Spectrum spectrum = Tones(new double[] { 500, 1250, 3000 }, new double[] { 1, 0.5, 0.25 }, 10000, 400);
			spectrumGraph.PlotDefaultTrace(spectrum);
			Marker marker = new Marker();
			spectrumGraph.Traces[0].Markers.Add(marker);
			marker.PointIndex = 20;
			spectrumGraph.MarkerDisplay.Visible = true;

			form.Controls.Add(yGraph);
			form.Controls.Add(complexGraph);
			form.Controls.Add(spectrumGraph);
			Application.Run(form);
		}

		/// <summary>
		/// The spectrum, from 0 Hz to half the sample rate, of a sum of cosines sampled at the
		/// given rate, by a discrete Fourier transform.
		/// </summary>
		private static Spectrum Tones(double[] frequencies, double[] amplitudes, double sampleRate, int count)
		{
			double[] signal = new double[count];
			for(int n = 0; n < count; n++)
			{
				for(int t = 0; t < frequencies.Length; t++)
				{
					signal[n] += amplitudes[t] * Math.Cos(2 * Math.PI * frequencies[t] * n / sampleRate);
				}
			}
			Complex[] bins = new Complex[count / 2 + 1];
			for(int k = 0; k < bins.Length; k++)
			{
				for(int n = 0; n < count; n++)
				{
					bins[k] += signal[n] * Complex.Exp(new Complex(0, -2 * Math.PI * k * n / count));
				}
			}
			return new Spectrum(bins, 0, sampleRate / 2);
		}
	}
}
