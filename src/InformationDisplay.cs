using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A box of text rows drawn beside or over the plot area: base of TraceLegend and
	/// MarkerDisplay.
	/// </summary>
	public abstract class InformationDisplay
	{
		private GraphBase m_parent;
		private Font m_font;
		private Color m_fontColor;
		private Color m_backColor;
		private AnchorStyles m_sideOfPlotArea;
		private bool m_visible;
		private Point m_location;
		private Size m_size;
		private Line m_border;
		private int m_lineCount;
		private float m_lineHeight;

		/// <summary>
		/// Initializes a display with a solid black border.
		/// </summary>
		protected InformationDisplay()
		{
			m_font = Control.DefaultFont;
			m_fontColor = Color.Black;
			m_backColor = Color.White;
			m_border = new Line();
		}

		/// <summary>
		/// Gets or sets the font of the rows.
		/// </summary>
		[Description("The font of the text.")]
		public Font Font
		{
			get { return m_font; }
			set
			{
				m_font = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the text.
		/// </summary>
		[Description("The color of the text.")]
		public Color FontColor
		{
			get { return m_fontColor; }
			set
			{
				m_fontColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		[Description("The background color.")]
		public Color BackColor
		{
			get { return m_backColor; }
			set
			{
				m_backColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the side of the plot area where the display stands.
		/// </summary>
		[Description("The side of the plot area where the display stands.")]
		public AnchorStyles SideOfPlotArea
		{
			get { return m_sideOfPlotArea; }
			set
			{
				m_sideOfPlotArea = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets whether the display is drawn.
		/// </summary>
		[Description("Indicates whether the display is drawn.")]
		public virtual bool Visible
		{
			get { return m_visible; }
			set
			{
				if(m_visible != value)
				{
					m_visible = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the top left corner of the display in client coordinates.
		/// </summary>
		[Description("The top left corner of the display.")]
		public Point Location
		{
			get { return m_location; }
			set { m_location = value; }
		}

		/// <summary>
		/// Gets or sets the size of the display.
		/// </summary>
		[Description("The size of the display.")]
		public Size Size
		{
			get { return m_size; }
			set { m_size = value; }
		}

		/// <summary>
		/// Gets or sets the border line of the display.
		/// </summary>
		[TypeConverter(typeof(LineConverter)), Description("The border of the display.")]
		public Line Border
		{
			get { return m_border; }
			set
			{
				m_border = value;
				m_border.Parent = m_parent;
				Invalidate();
			}
		}

		/// <summary>
		/// The rectangle that the display covers.
		/// </summary>
		internal Rectangle Bound
		{
			get { return new Rectangle(m_location, m_size); }
		}

		internal GraphBase Parent
		{
			get { return m_parent; }
			set
			{
				m_parent = value;
				m_border.Parent = value;
			}
		}

		/// <summary>
		/// The row that is drawn next.
		/// </summary>
		internal int LineCount
		{
			get { return m_lineCount; }
			set { m_lineCount = value; }
		}

		/// <summary>
		/// The height of one row in pixels.
		/// </summary>
		internal float LineHeight
		{
			get { return m_lineHeight; }
			set { m_lineHeight = value; }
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
