/*
 * A graph control whose traces carry only Y values, with the X axis set up as an index that starts
 * at 0. The constructor creates a YTraceCollection and registers it with the base class, so the
 * base class and the Traces property share one collection. The plotting methods give a data array
 * to a trace and then redraw every trace with PlotAll. A nested designer reports the traces as
 * components tied to the graph.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Display waveform on YGraph where the X values are implicit
    /// and is set from 0 to n-1.
    /// This is faster than waveform when your are plotting repetitive waveforms.
    /// </summary>
    /// 

    [ToolboxBitmap(typeof(YGraph))]
    [Designer(typeof(YGraph.YGraphDesigner))]
    [DefaultProperty("Traces")]
    public sealed class YGraph : GraphBase
    {
        private System.ComponentModel.IContainer components;

        private YTraceCollection m_yGraphTraceCollection;

        /// <summary>
        /// Constructor of YGraph
        /// </summary>
        public YGraph()
        {
            this.Name = "YGraph";
            this.GraphType = GraphType.YGraph;
            m_yGraphTraceCollection = new YTraceCollection(this);
            // This must follow the collection's creation, so the base class plots from the same
            // collection that Traces returns.
            this.TracesInternal = this.m_yGraphTraceCollection;
            this.Title.Text = "YGraph";
            this.XAxis.MinValue = 0d;
            // This copies the 0 set on the previous line, so the two statements must stay in this
            // order.
            this.XAxis.InitMinValue = this.XAxis.MinValue;
            this.XAxis.AutomaticScaling = true;
            this.XAxis.MajorTick.Spacing = 10;
            this.XAxis.TickLabels.Format = "G";
            this.XAxis.Caption.Text = "Index";
            this.XAxis.TickLabels.TicksPerLabel = 1;
            this.YAxis.TickLabels.TicksPerLabel = 1;
            this.YAxis.XIntercept = 0.0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Each trace in the collection is disposed along with the container's components.
                foreach(Trace t in this.m_yGraphTraceCollection)
                {
                    t.Dispose();
                }
            }
            base.Dispose(disposing);
        }        
       
        /// <summary>
        /// Read-Only.<br></br>
        /// Collection of the Trace  that holds Markers 
        /// and data display configurations for each data channel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Collection of the Trace  that holds Markers and data display configurations for each data channel.")]
        [Category("Graph Appearance")]
        public YTraceCollection Traces
        {
            get
            {
                return this.m_yGraphTraceCollection;
            }
        }

        public void PlotDefaultTrace( float[] yData )
        {
            // This writes into the first trace and adds no trace if none exist, unlike PlotDirect.
            this.Traces[0].SetData(yData);
            this.PlotAll();
        }

        public void PlotDefaultTrace( double[] yData )
        {
            this.Traces[0].SetData(yData);
            this.PlotAll();
        }

        #region internal members

        internal override Trace CreateTrace()
        {
            return new YTrace();
        }

        /// <summary>
        /// Min/max is reset first so the new data sets the range. An empty collection gets a new
        /// default trace. Otherwise the first trace that is neither ReadyToPlot nor DataPlotted is
        /// reused. Only if there is no such trace is a new one appended.
        /// </summary>
        internal void PlotDirect(double[] yData)
        {
            this.ResetMinMax();
            //find if there are any free traces that we can use
            bool newFound = false;
            if (this.Traces.Count == 0)
            {
                YTrace defaultTrace = new YTrace();
                this.Traces.Add(defaultTrace);
                defaultTrace.SetData(yData);
                this.PlotAll();
                return;
            }
            for (int i = 0; i < this.Traces.Count; i++)
            {
                if (!this.Traces[i].ReadyToPlot && !this.Traces[i].DataPlotted)
                {
                    this.Traces[i].SetData(yData);
                    this.PlotAll();
                    newFound = true;
                    return; 
                }
            }

            if (!newFound)
            {
				YTrace newTrace = new YTrace();
                this.Traces.Add(newTrace);
                // After Add, Count-1 is the new trace's own index. For example, with three traces
                // already plotted, the new trace sits at index 3 and takes ColorByIndex(3). The
                // default trace created above gets no colour here.
                newTrace.Line.Color = this.Utility.ColorByIndex(Traces.Count-1);
                newTrace.SetData(yData);
                PlotAll();
            }
        }
        /// <summary>
        /// This float overload follows the same steps as the double overload above, so a change to
        /// one should be made to both.
        /// </summary>
        internal void PlotDirect(float[] yData)
        {
            this.ResetMinMax();
            //find if there are any free traces that we can use
            bool newFound = false;
            if (this.Traces.Count == 0)
            {
                YTrace defaultTrace = new YTrace();
                this.Traces.Add(defaultTrace);
                defaultTrace.SetData(yData);
                this.PlotAll();
                return;
            }
            for (int i = 0; i < this.Traces.Count; i++)
            {
                if (!this.Traces[i].ReadyToPlot && !this.Traces[i].DataPlotted)
                {
                    this.Traces[i].SetData(yData);
                    this.PlotAll();
                    newFound = true;
                    return;
                }
            }

            if (!newFound)
            {
				YTrace newTrace = new YTrace();
                this.Traces.Add(newTrace);
				newTrace.Line.Color = this.Utility.ColorByIndex(Traces.Count-1);
                newTrace.SetData(yData);
                PlotAll();
            }

        }
        #endregion
 
        internal class YGraphDesigner : ControlDesigner
        {
            public override System.Collections.ICollection AssociatedComponents
            {
                get
                {
                    // Returning the trace collection makes designer operations on the graph
                    // include its traces.
                    return ((YGraph)this.Component).Traces;
                }
            }
        }
    }
}
