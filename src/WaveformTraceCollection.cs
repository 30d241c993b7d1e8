using System;
using System.ComponentModel;
using System.Collections;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A collection that stores <see cref='WaveformTrace'/> objects.
	/// </summary>
    [Serializable]
    public class WaveformTraceCollection : TraceCollection
	{

        /// <summary>
        /// The contructor of the WaveformTraceCollection.
        /// </summary>
        /// <param name="parentControl">
        /// The parent graph for the trace.
        /// </param>
        public WaveformTraceCollection(WaveformGraph parentControl)
            : base(parentControl)
		{
		}

        /// <summary>
        /// Represents the entry at the specified index of the <see cref='WaveformTraceCollection'/>.
        /// </summary>
        /// <param name="index"><para> The zero-based index of the entry to locate in
        /// the collection.</para></param>
        /// <value>
        /// <para> The entry at the specified index of the collection.</para></value>
        /// <exception cref='ArgumentOutOfRangeException'><para><paramref name='index'/> is outside the valid range of indexes for the collection.</para></exception>
        [TypeConverter(typeof(ComponentConverter))]
        public WaveformTrace this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if the slot holds something other than a
                // WaveformTrace.
                return ((WaveformTrace)(List[index]));
            }
            set
            {
                // Assigning through List rather than InnerList runs CollectionBase's validate and
                // set hooks, so any checks in TraceCollection also apply to replacements.
                List[index] = value;
            }
        }

        /// <summary>
        /// Adds a <see cref='WaveformTrace'/> with the specified values to the end of 
        /// the <see cref='WaveformTraceCollection'/>.
        /// </summary>
        /// <param name="trace">The <see cref='WaveformTrace'/> to add to the collection.</param>
        /// <returns><para>The position into which the new element was inserted.</para></returns>
        public int Add(WaveformTrace trace) 
        {
            // This typed overload limits callers to WaveformTrace at compile time. Storage and
            // parent handling are left to TraceCollection.
            return base.Add(trace);
        }

        /// <summary>
        /// Copies the elements of the specified <see cref='WaveformTrace'/> array to the end of the collection.
        /// </summary>
        /// <param name="traces">An array of type <see cref='WaveformTrace'/> containing the objects to add to the collection.</param>
        public void AddRange(WaveformTrace[] traces)
        {
            // The array is appended in order. Each element goes through the same base path as a
            // single Add.
            base.AddRange(traces);
        }

        /// <summary>
        /// Adds the contents of another <see cref='WaveformTraceCollection'/> to the end of the collection.
        /// </summary>
        /// <param name="traces">
        /// A <see cref='WaveformTraceCollection'/> containing the objects to add to the collection.
        /// </param>
        public void AddRange(WaveformTraceCollection traces)
        {
            // The source collection's entries are appended in their current order.
            base.AddRange(traces);
        }


        /// <summary>
        /// Copies the entire <see cref='WaveformTraceCollection'/> to a compatible one-dimensional <see cref='Array'/>, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref='Array'/> that is the destination of the elements copied from <see cref='CollectionBase'/>. The <see cref='Array'/> must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        public void CopyTo(WaveformTrace[] array, int index)
        {
            // Throws if the array has fewer free slots from index onward than the collection has
            // entries.
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Inserts a <see cref='WaveformTrace'/> into the <see cref='WaveformTraceCollection'/> 
        /// at the specified index
        /// </summary>
        /// <param name="index">The zero-based index where the entry should be inserted</param>
        /// <param name="trace">The <see cref='WaveformTrace'/> to insert.</param>
        /// <exception cref='ArgumentOutOfRangeException'><paramref name='index'/> is outside the valid range of indexes for the collection.</exception>
        public void Insert(int index, WaveformTrace trace)
        {
            // Inserting at Count appends. Later entries shift up by one.
            base.Insert(index, trace);
        } 


	}
}
