using System;
using System.Numerics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// This ComplexGraph class implements a graph that shows complex data.
	/// Both linear and log scales are supported for axes.
	/// The whole graph can be transformed into polar chart through transform.
	/// </summary>
	[DefaultProperty("Traces")]
	[ToolboxBitmap(typeof (ComplexGraph))]
	[Designer(typeof (ComplexGraphDesigner))]
	public sealed class ComplexGraph : GraphBase
	{
		private System.ComponentModel.IContainer components = null;
		
		private XYTraceCollection m_xyTraceCollection;
		
		#region Class Constructors
		/// <summary>
		/// Initializes a new instance of the ComplexGraph class.
		/// </summary>
		public ComplexGraph()
		{
			Name = "ComplexGraph";
			
			GraphType = GraphType.ComplexGraph;
			
			m_xyTraceCollection = new XYTraceCollection(this);
			
			TracesInternal = m_xyTraceCollection;
			
			Title.Text = "ComplexGraph";
			
			XAxis.Caption.Text = "Real";
			// Only every second tick carries a label on the real axis.
			XAxis.TickLabels.TicksPerLabel = 2;
			YAxis.Caption.Text = "Imag";
		}
		#endregion
		
		#region Overridden methods of base class
		/// <summary>
		/// Disposes the ComplexGraph object.
		/// </summary>
		/// <param name="disposing">True if this method is called as a result of IDisposable.Dispose being called, false otherwise.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				
				// Dispose contained objects.
				for (int i = 0; i < Traces.Count; i++)
				{
					// Traces are disposed only on an explicit Dispose, and before the base class
					// is disposed.
					Traces[i].Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Class Properties
		/// <summary>
		/// Gets the collection of Traces associated to this ComplexGraph.
		/// </summary>
		[Description("Collection of Traces holding Marker and data display configurations for each data channel.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Graph Appearance")]
		public XYTraceCollection Traces
		{
			get
			{
				return m_xyTraceCollection;
			}
		}
		#endregion
		
		#region Class Methods
		/// <summary>
		/// Draws the default traces.
		/// </summary>
		/// <param name="complexData">The array contains values to be plotted.</param>
		public void PlotDefaultTrace(Complex[] complexData)
		{
			// Requires at least one trace; the default trace is always the one at index 0, and any
			// data it held is replaced.
			Traces[0].SetData(complexData);
			PlotAll();
		}

		internal void PlotDirect(Complex[] complexData)
		{
            // The range is reset before new data is assigned, so the axis limits come only from
            // what PlotAll sees next and not from earlier plots.
            ResetMinMax();

			XYTrace nextAvailableTrace;
			bool foundAvailable = false;
			
			// NOTE:
			//		The program will first look to see if there is a trace where ReadyToPlot==false. 
			//		If an available trace is found, then the program will copy the data and call PlotAll. 
			//		The view will update. 
			//
			//		If no available traces are found, 
			//		(Trace1&Trace2 are filled with data. Neither are available) 
			//		the program will create a new trace and assign data to it. 
			//		When PlotAll is called, the new trace will have ReadyToPlot==false, 
			//		so in the next observer timer tick, the data will be shown.
			
			// Step 0: Plot to a new graph if there are no traces.
			if (Traces.Count == 0)
			{
				// With an empty collection there is nothing to reuse, so the data goes into a new
				// trace that keeps its default colour.
				nextAvailableTrace = new XYTrace(); 
				Traces.Add(nextAvailableTrace);			
				nextAvailableTrace.SetData(complexData);
				PlotAll();
				return;
			}			
			
			// Step 1: Find the first trace for which ReadyToPlot is false and DataPlotted is false
			for (int i=0; i<Traces.Count; i++)
			{
				// Has data been plotted in previous data refresh?
				if (!Traces[i].ReadyToPlot && !Traces[i].DataPlotted)
				{
					// Assign data to this trace
					// Call PlotAll
					// Return
					// AVAILABLE TRACE FOUND  =======================================================							
					Traces[i].SetData(complexData);
					// Only the first trace with both ReadyToPlot and DataPlotted false is filled;
					// later free traces stay free for the next call.
					PlotAll();
					foundAvailable = true;
					return;
					// AVAILABLE TRACE FOUND  =======================================================						
				}				
			}
			
			// Step 2: Assign data to a new trace 			
			// (only reached if available pre-existing trace was not found)
			//  There were no avaliable traces
			//  Create a new trace
			//  Plot the data			
			if (!foundAvailable)
			{
				nextAvailableTrace = new XYTrace();
				Traces.Add(nextAvailableTrace);	
				// The colour index is taken after Add, so it equals the new trace's position. For
				// example, with two traces already present, the third one gets ColorByIndex(2).
				nextAvailableTrace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
	
				// Plot the data
				nextAvailableTrace.SetData(complexData);
				
				PlotAll();
			}			
		}
		
		internal override Trace CreateTrace()
		{
			return new XYTrace();
		}
		#endregion
		#region ComplexGraphDesigner Class
		internal class ComplexGraphDesigner : ControlDesigner
		{
			public override System.Collections.ICollection AssociatedComponents
			{
				get
				{
					// Exposing the traces as associated components lets design-time copy and
					// delete operations include them along with the graph.
					return ((ComplexGraph) Component).Traces;
				}
			}
		}
		#endregion
	}
}
