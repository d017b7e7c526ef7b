/*
 * Holds the shared board state and the drawable commands that make it up. CWhiteBoard keeps a
 * background bitmap, a size and an ordered list of commands, and its paint replays those commands
 * after optionally clearing and drawing the background. Each command subclass draws itself on a
 * given Graphics object from the colour, width and points it stores, and every type here is marked
 * Serializable.
 */
using System;
using System.Drawing;
using System.Collections;

namespace IXRIRIO.ChatAS_CS {
	[Serializable]
	public class CWhiteBoard {
		private System.Drawing.Bitmap m_Background;
		
		/// <summary>
		/// Get or Set the background image
		/// </summary>
		public System.Drawing.Bitmap background {
			get {
				return this.m_Background;
			}
			set {
				this.m_Background = value;
			}
		}

		/// <summary>
		/// Default size; the form grows any board it gets to at least 100 by 100.
		/// </summary>
		private System.Drawing.Size m_Size = new System.Drawing.Size(200,300);

		public System.Drawing.Size size {
			get {
				return this.m_Size;
			}
			set {
				this.m_Size = value;
			}
		}

		public void paint(System.Drawing.Graphics a_Graphic, bool a_bCompleteRefesh)
		{
			if ( a_bCompleteRefesh ) 
			{
				// A full refresh wipes the area and stretches the background over the whole board
				// size, so commands drawn afterwards sit on top of it.
				a_Graphic.Clear(System.Drawing.SystemColors.Window);
				if (m_Background != null) 
				{
					a_Graphic.DrawImage(this.m_Background, 0, 0, this.m_Size.Width, this.m_Size.Height);
				}
			}
			// Commands replay in the order they were added, so later strokes cover earlier ones.
			foreach ( CPaintCommand command in this.m_commands ) 
			{
				command.paint(a_Graphic);
			}
		}

		private ArrayList m_commands = new System.Collections.ArrayList();
		public void addCommand(CPaintCommand a_command)
		{
			this.m_commands.Add(a_command);
		}

	}

	[Serializable]
	public abstract class CPaintCommand {
		public abstract void paint(System.Drawing.Graphics a_Graphic);

	}

	[Serializable]
	public class CLineArrayPaintCommand : CPaintCommand 
	{
		public override void paint(System.Drawing.Graphics a_Graphic)
		{
			// Only addLineCommand fills this list, so every item is a CLinePaintCommand; an empty
			// stroke draws nothing.
			foreach ( CLinePaintCommand command in this.m_LinePaintCommands)
			{
				command.paint(a_Graphic);
			}
		}

		private ArrayList m_LinePaintCommands = new ArrayList();

		public void addLineCommand(CLinePaintCommand a_Command) {
			this.m_LinePaintCommands.Add(a_Command);
		}
	}

	[Serializable]
	public class CLinePaintCommand : CPaintCommand {
		private System.Drawing.Point m_Point1;
		private System.Drawing.Point m_Point2;

		public override void paint(System.Drawing.Graphics a_Graphic)
		{
			// A new pen is made per call and released right after drawing, so a command holds only
			// plain colour and width values.
			Pen pen = new Pen(this.m_Color,this.m_nWidth);
			a_Graphic.DrawLine(pen,m_Point1, m_Point2);
			pen.Dispose();
		}

		public System.Drawing.Point point1 {
			get {
				return this.m_Point1;
			}
			set {
				this.m_Point1 = value;
			}
		}

		public System.Drawing.Point point2 {
			get {
				return this.m_Point2;
			}
			set {
				this.m_Point2 = value;
			}
		}

		private System.Drawing.Color m_Color = System.Drawing.Color.Black;
		public System.Drawing.Color color {
			get {
				return this.m_Color;
			}
			set {
				this.m_Color = value;
			}
		}

		private int m_nWidth = 1;
		public int width {
			get {
				return this.m_nWidth;
			}
			set {
				this.m_nWidth = value;
			}
		}
	}

	[Serializable]
	public class CPointPaintCommand : CPaintCommand {
		private System.Drawing.Point m_Point;

		public override void paint(System.Drawing.Graphics a_Graphic)
		{
			SolidBrush brush = new SolidBrush(this.m_Color);
			// A 1 by 1 rectangle fills exactly the one pixel at the point.
			a_Graphic.FillRectangle(brush,m_Point.X,m_Point.Y,1,1);
			brush.Dispose();
		}

		public System.Drawing.Point point {
			get {
				return this.m_Point;
			}
			set {
				this.m_Point = value;
			}
		}

		private System.Drawing.Color m_Color = System.Drawing.Color.Black;
		public System.Drawing.Color color {
			get {
				return this.m_Color;
			}
			set {
				this.m_Color = value;
			}
		}
	}
}
