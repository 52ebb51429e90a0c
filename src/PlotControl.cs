/*
 * Plots one or more series of points as a Windows Forms user control. AddPoint turns each data
 * value into a pixel position using the origin, the tick value, a fixed scale and fixed axis
 * indents, and stores it in m_points. OnPaint then splits the stored points into series and draws
 * each one with its own pen, either as connected lines or as separate dots. The start index of
 * each series is recorded when AddPen is called. Pixel positions are fixed when a point is added,
 * so later origin or tick changes only repaint the points already stored.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyNamespace
{
	public class PlotControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Kept as a class rather than the Point struct so that the XValue and YValue setters can
		/// change an entry of the ArrayList in place; unboxing a struct from the list would only
		/// change a copy.
		/// </summary>
		public class PointI
		{
			public int X = 0;
			public int Y = 0;

			public PointI()
			{}

			public PointI(Point p)
			{ X = p.X; Y = p.Y; }

			public PointI(int x,int y)
			{ X = x; Y = y; }

			public Point ToPoint()
			{ return new Point(X,Y); }
		}

		private const int kXAxisIndent = 65;
		private const int kYAxisIndent = 41;
		private System.Drawing.Drawing2D.GraphicsPath gpY = new System.Drawing.Drawing2D.GraphicsPath();
		private System.Drawing.Font GraphFont = new Font("Arial", 8F);

		private	int m_nCurrentIndex = 0;
		/// <summary>
		/// Pixel positions of the points; OnPaint reads only the first m_nNumberOfPoints entries.
		/// </summary>
		private ArrayList m_points = new ArrayList();
		/// <summary>
		/// Scratch list that OnPaint refills for each series before drawing it.
		/// </summary>
		private ArrayList m_points2 = new ArrayList();
		private float m_ptXOrigin = 0f;
		private float m_ptYOrigin = 0f;
		private int m_nNumberOfPoints = 0;

		private float m_fXTickValue = 1;
		private float m_fYTickValue = 1;
		private string m_LabelX = "";
		private string m_LabelY = "";

		public bool m_bConnectPoints = false;

		public const int kScreenScale = 28;
		public const int kPixelsForX = 925;
		private Pen ThePen = new Pen(Color.Blue);

		private Pen[] m_Pens = { new Pen(Color.Red,2),null,null,null,null };
		/// <summary>
		/// Index of the first point of each series; a series runs up to the start of the next
		/// series.
		/// </summary>
		private int[] m_NextGraphStart = {0,0,0,0,0}; 
		public int NumberOfPens = 1;

		public PlotControl()
		{
			m_points.Add(new PointI());
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				ThePen.Dispose();
				GraphFont.Dispose();
				gpY.Dispose();
				foreach (Pen pen in m_Pens)
					if (pen != null) pen.Dispose();
			}
			base.Dispose( disposing );
		}

		public Point[] GetGraphPoints(ArrayList points)
		{
			Point[] tmpP = new Point[points.Count];

			int p = 0;

			foreach(PointI point in points)
			{
				tmpP[p++] = point.ToPoint();
			}

			return tmpP;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			Pen p = m_Pens[0];

			Rectangle r = this.ClientRectangle;

			int i = 0, j, end;

			if (m_nNumberOfPoints > 0)
			{
				if (m_bConnectPoints && (m_nNumberOfPoints > 1))
				{
					for (j = 0; j < NumberOfPens; j++)
					{
						m_points2.Clear();
						// For example, with NumberOfPens 2, starts {0,10} and 15 points, series 0
						// uses points 0 to 9 and series 1 uses points 10 to 14. The clamp covers a
						// start recorded beyond the current count, such as one left over after
						// Reset.
						end = j < NumberOfPens-1 ? m_NextGraphStart[j+1] : m_nNumberOfPoints;
						if (end > m_nNumberOfPoints)
							end = m_nNumberOfPoints;

						for (i = m_NextGraphStart[j]; i < end; i++)
						{
							m_points2.Add(m_points[i]);
						}
						
						try
						{
							// DrawLines throws for a series with fewer than two points; the empty
							// catch skips that series.
							g.DrawLines(m_Pens[j],GetGraphPoints(m_points2));
						}
						catch
						{
						}
					}
				}
				else
				{// just draw the points as vertical lines.
					for (j = 0; j < NumberOfPens; j++)
					{
						end = j < NumberOfPens-1 ? m_NextGraphStart[j+1] : m_nNumberOfPoints;
						if (end > m_nNumberOfPoints)
							end = m_nNumberOfPoints;

						for (i = m_NextGraphStart[j]; i < end; i++)
						{
							try
							{
								// A two-pixel-wide segment one pixel long, drawn as a dot. Any
								// failure ends painting for all remaining points.
								using (Pen dot = new Pen(m_Pens[j].Color, 2))
									g.DrawLine(dot,((PointI) m_points[i]).X, ((PointI) m_points[i]).Y,((PointI) m_points[i]).X+1,((PointI) m_points[i]).Y);
							}
							catch
							{
								return;
							}
						}		
					}
				}
			}
		}

		private int TranslateX(float x)
		{
			// With XOrigin 0 and XTickValue 1, x = 2 maps to Left + 65 + 56. Each term is
			// truncated to an integer on its own.
			return this.ClientRectangle.Left + kXAxisIndent
				+ (int) (x * kScreenScale/XTickValue) 
				- (int) (XOrigin * kScreenScale/XTickValue);
		}

		private int TranslateY(float y)
		{
			// Screen Y grows downward, so the value is subtracted from Bottom; y = YOrigin maps to
			// Bottom - 41.
			return this.ClientRectangle.Bottom 
				- ((int)(y * kScreenScale/YTickValue)
				+ kYAxisIndent
				- (int) (YOrigin * kScreenScale/YTickValue));
		}

		private float UntranslateX(int x)
		{
			// Inverse of TranslateX, exact only up to the truncation done there.
			return (x - this.ClientRectangle.Left - kXAxisIndent)
				* XTickValue / kScreenScale
				+ XOrigin;
		}

		private float UntranslateY(int y)
		{
			return (this.ClientRectangle.Bottom
				- (y + kYAxisIndent))
				* YTickValue / kScreenScale
				+ YOrigin;
		}
		public float XValue
		{
			get
			{
				return UntranslateX(((PointI) m_points[m_nCurrentIndex]).X);
			}
			set
			{
				((PointI) m_points[m_nCurrentIndex]).X = TranslateX(value);
			}
		}
		public float YValue
		{
			get
			{
				return UntranslateY(((PointI) m_points[m_nCurrentIndex]).Y);
			}
			set
			{
				((PointI) m_points[m_nCurrentIndex]).Y = TranslateY(value);
			}
		}
		public Point AbsolutePoint
		{
			get { return ((PointI) m_points[m_nCurrentIndex]).ToPoint();}
			set { m_points[m_nCurrentIndex] = new PointI(value); }
		}

		public int CurrentIndex
		{
			get { return m_nCurrentIndex; }
			set { m_nCurrentIndex = value; }
		}

		public float XOrigin
		{
			get { return m_ptXOrigin; }
			set 
			{ 
				m_ptXOrigin = value; 
				this.Invalidate();
			}
		}
		
		public float YOrigin
		{
			get { return m_ptYOrigin; }
			set 
			{
				m_ptYOrigin = value; 
				this.Invalidate();
			}
		}
		
		public int NumberOfPoints
		{
			get { return m_nNumberOfPoints; }
			set { m_nNumberOfPoints = value; }
		}

		public float XTickValue
		{
			get { return m_fXTickValue; }
			set 
			{
				m_fXTickValue = value; 
				this.Invalidate();
			}
		}
		
		public float YTickValue
		{
			get { return m_fYTickValue; }
			set 
			{ 
				m_fYTickValue = value; 
				this.Invalidate();
			}
		}

		public string LabelX
		{
			get { return m_LabelX; }
			set { m_LabelX = value; }
		}
	
		public string LabelY
		{
			get { return m_LabelY; }
			set { m_LabelY = value; }
		}

		public bool ConnectPointsFlag
		{
			get { return m_bConnectPoints; }
			set { m_bConnectPoints = value; }
		}

		public void AddPoint(float x, float y)
		{
			// Appends an entry and then writes to index CurrentIndex. That slot always exists,
			// whether or not the constructor's spare entry is still present.
			m_points.Add(new PointI());
			XValue = x;
			YValue = y;
			CurrentIndex++;
			NumberOfPoints++;
		}

		public void Reset()
		{
			// Pens and series starts are kept; OnPaint's clamp handles series starts that now lie
			// beyond the point count.
			CurrentIndex=0;
			NumberOfPoints=0;
			m_points.Clear();
		}

		public Color LineColor
		{
			get { return ThePen.Color; }
			set 
			{
				ThePen.Dispose();
				ThePen = new Pen(value);
				this.Invalidate();
			}
		}

		/// <summary>
		/// num is 1-based and must not exceed NumberOfPens.
		/// </summary>
		public void SetPen(int num,Color aColor)
		{
			if ((num >= 1) && (num <= NumberOfPens))
			{
				if (m_Pens[num-1] != null) m_Pens[num-1].Dispose();
				m_Pens[num-1] = new Pen(aColor,2);
			}
		}

		/// <summary>
		/// n is 0-based and begins a new series at the current point count. NumberOfPens is not
		/// changed here, so OnPaint draws this series only once the caller raises NumberOfPens.
		/// </summary>
		public void AddPen(int n,Color aColor,float width)
		{
			if (n >= 5)
			{return;}
			m_NextGraphStart[n] = m_nNumberOfPoints;
			if (m_Pens[n] != null) m_Pens[n].Dispose();
			m_Pens[n] = new Pen(aColor,width);
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.Name = "PlotControl";
			this.Size = new System.Drawing.Size(128, 120);
			this.SizeChanged += new EventHandler(PlotControl_SizeChanged);
		}

		private void PlotControl_SizeChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}
	}
}
