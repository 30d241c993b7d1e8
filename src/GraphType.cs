using System;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Defines the valid graph types.
    /// </summary>
    internal enum GraphType
    {
        /// <summary>
        /// Y Graph (Waveform Type I).
        /// </summary>
        YGraph,
        /// <summary>
        /// XY Graph (Waveform Type II).
        /// </summary>
        XYGraph,
        /// <summary>
        /// Strip Chart (Waveform Type III).
        /// </summary>
        StripChart,
        /// <summary>
        /// Y Graph (Waveform Type I).
        /// </summary>
        WaveformGraph,
        /// <summary>
        /// XY Graph (Waveform Type II) which accepts complex type data. The complex data are formated to magnitude and unwraped phase in degree.
        /// </summary>
        ComplexGraph,
        /// <summary>
        /// Magnitude Spectrum Graph.
        /// </summary>
        MagnitudeSpectrumGraph,
        /// <summary>
        /// Phase Spectrum Graph.
        /// </summary>
        PhaseSpectrumGraph,

        /// <summary>
        /// Graph Base class
        /// </summary>
        Base
    }
}
