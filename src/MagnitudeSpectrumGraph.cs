// MagnitudeSpectrumGraph.cs - Chart utility for plotting magnitude spectrum.

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Drawing.Printing;
    using System.Numerics;

    /// <summary>
    /// This class represents a magnitude spectrum graph.
    /// </summary>
    [DefaultProperty("Traces"),
    Designer(typeof(MagnitudeSpectrumGraph.MagnitudeSpectrumGraphDesigner)),
    ToolboxBitmap(typeof(MagnitudeSpectrumGraph))]
    public sealed class MagnitudeSpectrumGraph : GraphBase
    {
        #region Constructor, Destructor, and Initializer

        /// <summary>
        /// Constructor - Initialize all components.
        /// </summary>
        public MagnitudeSpectrumGraph()
        {
            // default name
            this.Name = "MagnitudeSpectrumGraph";

            // magnitude spectrum graph type
            this.GraphType = GraphType.MagnitudeSpectrumGraph;

            // trace collection
            m_magSpectrumTraceCollection = new SpectrumTraceCollection(this);
            // The same collection instance is kept in this field for the typed Traces property and
            // handed to the base as TracesInternal, so the graph and its base class both work on
            // one list of traces.
            this.TracesInternal = m_magSpectrumTraceCollection;

            // title
            this.Title.Text = "MagnitudeSpectrumGraph";

            // x axis
            this.XAxis.Caption.Text = "Frequency";
            // The X axis starts at 0 to 5000 Hz with automatic scaling turned on.
            this.XAxis.MinValue = 0;
            this.XAxis.MaxValue = 5000;
            // InitMinValue and InitMaxValue copy the current MinValue and MaxValue, so they must
            // be assigned after the two lines above.
            this.XAxis.InitMinValue = this.XAxis.MinValue;
            this.XAxis.InitMaxValue = this.XAxis.MaxValue;
            this.XAxis.AutomaticScaling = true;
            // With a major tick every 500 across 0 to 5000 there are 11 major ticks, and
            // TicksPerLabel of 3 is applied to those ticks.
            this.XAxis.MajorTick.Spacing = 500;
            this.XAxis.TickLabels.TicksPerLabel = 3;
            this.XAxis.TickLabels.Units = "Hz";
            this.XAxis.YIntercept = 0;

            // y axis
            this.YAxis.Caption.Text = "Mag";
            this.YAxis.TickLabels.Format = "Mt4";
            this.YAxis.MinValue = 0;
            this.YAxis.MaxValue = 200;
            // As on the X axis, the initial Y range of 0 to 200 is copied after MinValue and
            // MaxValue are set.
            this.YAxis.InitMinValue = this.YAxis.MinValue;
            this.YAxis.InitMaxValue = this.YAxis.MaxValue;
            this.YAxis.AutomaticScaling = true;
            this.YAxis.XIntercept = 0;
            this.YAxis.TickLabels.TicksPerLabel = 1;
            this.YAxis.Caption.Position = System.Drawing.ContentAlignment.MiddleLeft;

            // chart appearance
            this.MarginRight = 28;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components and traces are released only on the explicit dispose path; when called
            // with disposing false, only the base cleanup below runs.
            if (disposing)
            {
                // The components field is not assigned in this class, so it is checked for null
                // before disposing.
                if (components != null) components.Dispose();

                // dispose spectrum traces
                for (int iTrc = 0; iTrc < Traces.Count; iTrc++)
                {
                    // Each trace is disposed but stays in the collection; nothing is removed here.
                    this.Traces[iTrc].Dispose();
                }
            }
            // The base class is disposed last, after the traces, whatever the value of disposing.
            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Traces - Traces to plot complex data
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Category("Graph Appearance"),
        Description("Collection of the Trace  that holds Markers and data display configurations for each data channel.")
        ]
        public SpectrumTraceCollection Traces
        {
            // Read-only property whose collection is fixed in the constructor; callers add and
            // remove traces through the collection itself.
            get { return m_magSpectrumTraceCollection; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// plot complex data in default trace.
        /// </summary>
        public void PlotDefaultTrace(Complex[] complexData, double startFrequency, double stopFrequency)
        {
            // Writes into the first trace, so at least one trace must already exist; unlike
            // PlotDirect, this neither adds a trace nor calls ResetMinMax before plotting.
            this.Traces[0].SetData(complexData, startFrequency, stopFrequency);

            // PlotAll redraws the graph once the new data is in place.
            PlotAll();
        }

        /// <summary>
        /// plot complex data in default trace.
        /// </summary>
        public void PlotDefaultTrace(Spectrum spectrum)
        {
            // Unpacks the spectrum's Y data and frequency span and delegates to the array
            // overload, with the same need for an existing first trace.
            this.PlotDefaultTrace(spectrum.GetYData(), spectrum.StartFrequency, spectrum.StopFrequency);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// plot complex data directly
        /// </summary>
        internal void PlotDirect(Complex[] complexData, double startFrequency, double stopFrequency)
        {
            // The bounds are reset before any trace gets data, so the later min/max pass starts
            // over instead of widening the previous range.
            ResetMinMax();

            // When the graph has no traces yet, a first trace is created and keeps its default
            // line color; ColorByIndex is used only for traces appended in the else branch.
            if (this.Traces.Count == 0)
            {
                SpectrumTrace newTrace = new SpectrumTrace();
                this.Traces.Add(newTrace);

                newTrace.SetData(complexData, startFrequency, stopFrequency);

                PlotAll();
            }
            else
            {
                bool added = false;

                // The scan stops at the first trace that is neither ReadyToPlot nor DataPlotted,
                // so one call fills at most one free trace and the rest stay untouched.
                for (int iTrc = 0; iTrc < this.Traces.Count; iTrc++)
                {
                    if (this.Traces[iTrc].ReadyToPlot == false
                        && this.Traces[iTrc].DataPlotted == false)
                    {
                        this.Traces[iTrc].SetData(complexData, startFrequency, stopFrequency);

                        this.PlotAll();

                        added = true;
                        break;
                    }
                }

                // No free trace was found, so a new one is appended.
                if (added == false)
                {
                    SpectrumTrace newTrace = new SpectrumTrace();
                    this.Traces.Add(newTrace);

                    // Count - 1 is the new trace's own index; for example, with two traces already
                    // present the new one is at index 2 and gets ColorByIndex(2).
                    newTrace.Line.Color = this.Utility.ColorByIndex(this.Traces.Count - 1);

                    newTrace.SetData(complexData, startFrequency, stopFrequency);

                    this.PlotAll();
                }
            }
        }

        /// <summary>
        /// Get Minimum and Maximum Boundaries
        /// </summary>
        internal override void GetMinMax(int iTrc)
        {
            // Traces 0 through iTrc inclusive are scanned, so iTrc must be below Traces.Count; the
            // bounds only ever widen from their current values, which is why PlotDirect resets
            // them first.
            for (int iTrace = 0; iTrace <= iTrc; iTrace++)
            {
                SpectrumTrace trace = this.Traces[iTrace];

                // Complex data sets supply their extents through the Float bounds, while every
                // other data set type uses the Double bounds.
                if (trace.DataSetType == DataSetType.Complex)
                {
                    if (trace.XMinFloat < this.XMin)
                    {
                        this.XMin = trace.XMinFloat;
                    }

                    if (trace.XMaxFloat > this.XMax)
                    {
                        this.XMax = trace.XMaxFloat;
                    }

                    if (trace.YMinFloat < this.YMin)
                    {
                        this.YMin = trace.YMinFloat;
                    }

                    if (trace.YMaxFloat > this.YMax)
                    {
                        this.YMax = trace.YMaxFloat;
                    }
                }
                else
                    if (trace.DataSetType != DataSetType.Complex)
                    {
                        if (trace.XMinDouble < this.XMin)
                        {
                            this.XMin = trace.XMinDouble;
                        }

                        if (trace.XMaxDouble > this.XMax)
                        {
                            this.XMax = trace.XMaxDouble;
                        }

                        if (trace.YMinDouble < this.YMin)
                        {
                            this.YMin = trace.YMinDouble;
                        }

                        if (trace.YMaxDouble > this.YMax)
                        {
                            this.YMax = trace.YMaxDouble;
                        }
                    }
            }

            // The graph's DataPlotted flag is set after all requested traces have contributed to
            // the bounds.
            this.DataPlotted = true;
        }

        /// <summary>
        /// Create a trace of the graph
        /// </summary>
        internal override Trace CreateTrace()
        {
            // Returns a SpectrumTrace rather than a plain Trace, matching the type that PlotDirect
            // adds to the collection.
            return new SpectrumTrace();
        }

        #endregion

        #region MagnitudeSpectrumGraphDesigner

        /// <summary>
        /// Implements a designer for the magnitude spectrum graph, exposing
        /// its traces as associated components.
        /// </summary>
        internal class MagnitudeSpectrumGraphDesigner : ControlDesigner
        {
            /// <summary>
            /// AssociatedComponents - show a list of components that are associated with a selected component in
            /// design mode, displayed in the document outline
            /// </summary>
            public override ICollection AssociatedComponents
            {
                get
                {
                    // The cast relies on the Designer attribute at the top of the class, which
                    // attaches this designer only to MagnitudeSpectrumGraph; the trace collection
                    // is returned as the associated components.
                    return ((MagnitudeSpectrumGraph)this.Component).Traces;
                }
            }
        }

        #endregion

        #region Private Data Members

        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Magnitude spectrum trace collection
        /// </summary>
        private SpectrumTraceCollection m_magSpectrumTraceCollection;

        #endregion
    }
}
