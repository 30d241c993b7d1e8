/*
 * Tests design-time support: type converters that label traces and rebuild traces and style
 * objects from instance descriptors, the trace collection's index and parent bookkeeping, the
 * graph designers' associated components, and the flags drop-down editor. The editor tests drive
 * the editor through stub service and context classes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Agilent.TMFrameworkInternal.DataVisualization;
using Xunit;

namespace GraphControls.Tests
{
	public class DesignTimeTests
	{
		/// <summary>
		/// Builds a copy the way designer serialization does: the value's converter turns it into
		/// an InstanceDescriptor, and invoking that descriptor constructs a new object, which must
		/// be of the same type.
		/// </summary>
		static object RoundTrip(object value)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(value);
			Assert.True(converter.GetPropertiesSupported(null));
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(value, typeof(InstanceDescriptor));
			object copy = descriptor.Invoke();
			Assert.IsType(value.GetType(), copy);
			return copy;
		}

		[Fact]
		public void TraceConvertersLabelTracesAndRebuildThemFromTheirParts()
		{
			// The labels array is indexed in step with the graphs array.
			GraphBase[] graphs = { new WaveformGraph(), new StripChart(), new MagnitudeSpectrumGraph() };
			string[] labels = { "WaveformTrace<Default>", "StripChartTrace<Default>", "SpectrumTrace<Default>" };
			for(int g = 0; g < graphs.Length; g++)
			{
				TraceCollection traces = graphs[g].TracesInternal;
				Trace second = graphs[g].CreateTrace();
				traces.Add(second);
				second.DisplayName = "Probe";
				// The second trace is renamed and hidden, so the round trip must carry a
				// non-default name and Visible = false.
				second.Visible = false;
				// An unnamed first trace reads as its type name followed by <Default>, and a named
				// trace reads as DisplayName:Probe.
				Assert.Equal(labels[g], TypeDescriptor.GetConverter(traces.TraceAt(0)).ConvertToString(traces.TraceAt(0)));
				Assert.Equal("DisplayName:Probe", TypeDescriptor.GetConverter(second).ConvertToString(second));
				foreach(Trace trace in traces)
				{
					Trace copy = (Trace)RoundTrip(trace);
					// Style objects come back as the same instances, not copies.
					Assert.Same(trace.Line, copy.Line);
					Assert.Same(trace.FillBarStyle, copy.FillBarStyle);
					Assert.Same(trace.Points, copy.Points);
					Assert.Equal(trace.Visible, copy.Visible);
					Assert.Equal(trace.DisplayName, copy.DisplayName);
				}
			}
		}

		[Fact]
		public void StyleConvertersRebuildEqualObjects()
		{
			Shape shape = (Shape)RoundTrip(new Shape(Color.Teal, ShapeStyle.Circle, ShapeSize.Large, 3, false, true, true));
			Assert.Equal(Color.Teal, shape.Color);
			Assert.Equal(ShapeStyle.Circle, shape.Type);
			Assert.Equal(ShapeSize.Large, shape.Size);
			Assert.Equal(3f, shape.LineThickness);
			Assert.False(shape.Visible);

			Line line = (Line)RoundTrip(new Line(Color.Navy, 2.5f, DashStyle.Dot, false));
			Assert.Equal(Color.Navy, line.Color);
			Assert.Equal(2.5f, line.Thickness);
			Assert.Equal(DashStyle.Dot, line.DashStyle);
			Assert.False(line.Visible);

			Line h = new Line(), v = new Line();
			// The marker shares shape, h and v, and the round trip keeps those exact instances.
			Marker marker = (Marker)RoundTrip(new Marker(shape, h, v, false, "F1", "Hz", "F3", "dB", "M7"));
			Assert.Same(shape, marker.Shape);
			Assert.Same(h, marker.HorizontalLine);
			Assert.Same(v, marker.VerticalLine);
			Assert.False(marker.Visible);
			Assert.Equal(new[] { "F1", "Hz", "F3", "dB", "M7" },
				new[] { marker.XFormat, marker.XUnits, marker.YFormat, marker.YUnits, marker.DisplayName });

			DrawnPointStyle style = (DrawnPointStyle)RoundTrip(new DrawnPointStyle(Color.Olive, ShapeStyle.Star, ShapeSize.Small, 4, false, 5));
			Assert.Equal(Color.Olive, style.Color);
			Assert.Equal(ShapeStyle.Star, style.Type);
			Assert.Equal(ShapeSize.Small, style.Size);
			Assert.Equal(4f, style.LineThickness);
			Assert.False(style.Visible);
			Assert.Equal(5, style.DataPointsPerDrawnPoint);
		}

		[Fact]
		public void WaveformTraceCollectionKeepsIndexesAndParentInStep()
		{
			WaveformGraph graph = new WaveformGraph();
			WaveformTraceCollection traces = graph.Traces;
			// a is the graph's default trace at index 0.
			WaveformTrace a = traces[0], b = new WaveformTrace(), c = new WaveformTrace(), d = new WaveformTrace();
			Assert.Equal(1, traces.Add(b));
			traces.Insert(0, c);
			// The expected order is c inserted at 0, then a, b, d, and then the other graph's
			// default f followed by e.
			traces.AddRange(new[] { d });
			WaveformGraph other = new WaveformGraph();
			WaveformTrace e = new WaveformTrace();
			other.Traces.Add(e);
			WaveformTrace f = other.Traces[0];
			traces.AddRange(other.Traces);
			WaveformTrace[] copy = new WaveformTrace[8];
			// Copying at offset 1 into 8 slots leaves a null at each end.
			traces.CopyTo(copy, 1);
			Assert.Equal(new[] { null, c, a, b, d, f, e, null }, copy);
			for(int i = 0; i < traces.Count; i++)
			{
				// Every trace, including the ones taken from the other graph, is renumbered to its
				// position and reparented to this graph.
				Assert.Equal(i, traces[i].TraceIndex);
				Assert.Same(graph, traces[i].Parent);
			}
		}

		[Fact]
		public void ScrollBarStyleMovesAndSizesTheStripChartScrollBar()
		{
			StripChart chart = new StripChart();
			chart.ScrollBarStyle.Location = new Point(30, 250);
			chart.ScrollBarStyle.Size = new Size(300, 20);
			Assert.Equal(new Rectangle(30, 250, 300, 20), chart.HScrollBar.Bounds);
		}

		[Fact]
		public void DesignersAssociateTheGraphTraces()
		{
			// The graphs array and the designers array pair up by index.
			Control[] graphs = { new YGraph(), new ComplexGraph(), new MagnitudeSpectrumGraph(), new WaveformGraph() };
			ControlDesigner[] designers = { new YGraph.YGraphDesigner(), new ComplexGraph.ComplexGraphDesigner(),
				new MagnitudeSpectrumGraph.MagnitudeSpectrumGraphDesigner(), new WaveformGraph.WaveformGraphDesigner() };
			for(int i = 0; i < graphs.Length; i++)
			{
				graphs[i].Site = new GraphTestHelper.DesignSite { Component = graphs[i], Name = "g" + i };
				designers[i].Initialize(graphs[i]);
				// Traces is read by reflection because each graph declares it with a different
				// collection type.
				object traces = graphs[i].GetType().GetProperty("Traces").GetValue(graphs[i]);
				Assert.Same(traces, designers[i].AssociatedComponents);
			}
		}

		/// <summary>
		/// Stub that acts as both the service provider and the drop-down service; GetService
		/// returns itself for any type, and Closed counts CloseDropDown calls.
		/// </summary>
		class EditorService : IServiceProvider, IWindowsFormsEditorService
		{
			public CheckedListBox List;
			public Action<CheckedListBox> OnDropDown;
			public int Closed;
			public object GetService(Type serviceType) { return this; }
			public void CloseDropDown() { Closed++; }
			public void DropDownControl(Control control)
			{
				// Like a property grid, the list drops down in a window away from the screen's corner.
				List = (CheckedListBox)control;
				// The list is removed before the form is disposed, so that it survives for later
				// reads of List.CheckedItems.
				using(Form dropDown = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(300, 200) })
				{
					dropDown.Controls.Add(List);
					dropDown.Show();
					OnDropDown(List);
					dropDown.Controls.Remove(List);
				}
			}
			public DialogResult ShowDialog(Form dialog) { return DialogResult.OK; }
		}

		class Context : ITypeDescriptorContext
		{
			public IContainer Container { get { return null; } }
			public object Instance { get { return this; } }
			public PropertyDescriptor PropertyDescriptor
			{
				// Points the editor at YGraph's ContextMenuOptions property, which is how it
				// learns which flags enum to list.
				get { return TypeDescriptor.GetProperties(typeof(YGraph))["ContextMenuOptions"]; }
			}
			public object GetService(Type serviceType) { return null; }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		[Fact]
		public void FlagsEditorChecksTheFlagsOfTheValueAndReturnsTheCheckedOnes()
		{
			CheckedListBoxFlagsEditor editor = new CheckedListBoxFlagsEditor();
			ContextMenuOptions given = ContextMenuOptions.ShowZoom | ContextMenuOptions.ShowPrint | ContextMenuOptions.ShowCopy;
			EditorService service = new EditorService();
			service.OnDropDown = list =>
			{
				foreach(ContextMenuOptions flag in Enum.GetValues(typeof(ContextMenuOptions)))
				{
					int i = list.Items.IndexOf(flag.ToString());
					// Each item is checked exactly when all of its flag's bits are in the given
					// value.
					Assert.Equal((given & flag) == flag, list.GetItemChecked(i));
				}
				list.SetItemChecked(list.Items.IndexOf("ShowZoom"), false);
				list.SetItemChecked(list.Items.IndexOf("ShowSave"), true);
			};
			// ShowZoom was unchecked and ShowSave checked, so the result is the other two given
			// flags plus ShowSave.
			Assert.Equal(ContextMenuOptions.ShowPrint | ContextMenuOptions.ShowCopy | ContextMenuOptions.ShowSave,
				editor.EditValue(new Context(), service, given));

			// Checking ShowAll unchecks every flag it shares bits with.
			service.OnDropDown = list => list.SetItemChecked(list.Items.IndexOf("ShowAll"), true);
			// The ShowAutoscale flag from the given value is cleared once ShowAll is checked.
			Assert.Equal(ContextMenuOptions.ShowAll, editor.EditValue(new Context(), service, ContextMenuOptions.ShowAutoscale));
			Assert.Equal(new object[] { "ShowAll" }, new ArrayList(service.List.CheckedItems).ToArray());

			// A provider with no drop-down service makes the editor return the value unchanged.
			Assert.Equal(given, editor.EditValue(new Context(), new ServiceContainer(), given));
		}

		[Fact]
		public void FlagsEditorClosesWhenTheListLosesFocusAfterAClickInIt()
		{
			CheckedListBoxFlagsEditor editor = new CheckedListBoxFlagsEditor();
			EditorService service = new EditorService();
			bool closed = false;
			service.OnDropDown = list =>
			{
				int before = service.Closed;
				GraphTestHelper.Mouse(list, "OnMouseDown", 5, 5);
				// OnLostFocus is protected, so it is invoked through reflection after the
				// simulated click.
				typeof(Control).GetMethod("OnLostFocus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(list, new object[] { EventArgs.Empty });
				closed = service.Closed > before;
			};
			// Each edit drops down a new list, and each one closes.
			for(int edit = 0; edit < 2; edit++)
			{
				closed = false;
				editor.EditValue(new Context(), service, ContextMenuOptions.ShowZoom);
				Assert.True(closed);
			}
		}
	}
}
