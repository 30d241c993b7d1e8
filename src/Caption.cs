using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A text drawn on the graph: the main title or the caption of an axis.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Caption
	{
		private GraphBase m_parent;
		private string m_text;
		private ContentAlignment m_position;
		private bool m_isVertical;
		private CaptionType m_captionType;

		/// <summary>
		/// Initializes an empty caption of the given graph.
		/// </summary>
		/// <param name="parent">The graph the caption is drawn on.</param>
		public Caption(GraphBase parent)
		{
			m_parent = parent;
			m_text = "";
			m_position = ContentAlignment.TopLeft;
			m_isVertical = false;
			m_captionType = CaptionType.MainTitle;
		}

		/// <summary>
		/// Gets or sets the caption text.
		/// </summary>
		[Category("The Appearance"), Description("The caption text.")]
		public string Text
		{
			get { return m_text; }
			set
			{
				if(m_text != value)
				{
					m_text = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets where an axis caption stands beside its axis.
		/// </summary>
		[Category("The Appearance"), Description("Where the caption stands beside its axis.")]
		public ContentAlignment Position
		{
			get { return m_position; }
			set
			{
				if(m_position != value)
				{
					m_position = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the caption is written from bottom to top.
		/// </summary>
		[Category("The Appearance"), DefaultValue(false), Description("Indicates whether the caption is written vertically.")]
		public bool IsVertical
		{
			get { return m_isVertical; }
			set
			{
				if(m_isVertical != value)
				{
					m_isVertical = value;
					Invalidate();
				}
			}
		}

		internal CaptionType CaptionType
		{
			get { return m_captionType; }
			set { m_captionType = value; }
		}

		internal GraphBase Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>
		/// Returns the caption text.
		/// </summary>
		public override string ToString()
		{
			return m_text;
		}

		private void Invalidate()
		{
			if(m_parent != null)
			{
				m_parent.Invalidate();
			}
		}
	}
}
