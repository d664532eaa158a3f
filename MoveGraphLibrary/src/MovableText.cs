using System;

using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
	/// <summary>
	/// Drawable movable text with registry and file saving.
	/// </summary>
	public class MovableText: GraphicalObject
	{
		private const int version = 605;
		private Form formParent;

		private Point ptMiddle;
		private string m_text;
		private int nW, nH;

		private Font m_font;
		private Color m_color;

		/// <summary>
		/// Constructor works with as many parameters as is needed.
		/// </summary>
		public MovableText(Form form, Point ptAnch, string txt, Font fnt, Color clr)
		{
			// Only warns; the measuring and the chained constructors still use form, so a null
			// form fails after the message.
			if (form == null)
				MessageBox.Show("MovableText cannot be organized in an undefined form", "MovableText constructor");

			formParent = form;
			ptMiddle = ptAnch;
			m_text = CheckedText(txt);

            // Measured with the fnt argument, before m_font is assigned.
            SizeF sizeText = Auxi_Geometry.MeasureString(form, m_text, fnt);
			nW = Convert.ToInt32(sizeText.Width);
			nH = Convert.ToInt32(sizeText.Height);

			m_font = fnt;
            m_color = clr;
		}

		public MovableText(Form form, Point ptAnch, string txt, Font fnt)
			: this(form, ptAnch, txt, fnt, form.ForeColor) { }

		public MovableText(Form form, Point ptAnch, string txt, Color clr)
			: this(form, ptAnch, txt, form.Font, clr) { }

		public MovableText(Form form, Point ptAnch, string txt)
			: this(form, ptAnch, txt, form.Font, form.ForeColor) { }

		// useful for copying the designed text objects
		public static MovableText Copy(Form form, Point ptAnch, MovableText src)
		{
			return new MovableText(form, ptAnch, String.Copy(src.Text), src.Font, src.Color);
		}

		// copies font and color from another text
		public void CopyView(MovableText src)
		{
			m_color = src.Color;
			Font = src.Font;
		}

		// checks up the emptiness for text member only
		private static string CheckedText(string txt)
		{
			// Null or empty text becomes a placeholder, so m_text is never empty and always has a
			// measurable size.
			if (String.IsNullOrEmpty(txt)) return "Undefined";

            return txt;
		}

		/// <summary>
		/// Checks up the equality of text, location, color and font.
		/// </summary>
		public bool IsEqual(MovableText textCompare)
		{
			return (m_text == textCompare.Text
				&& ptMiddle == textCompare.Location
				&& m_color == textCompare.Color
				&& m_font.Equals(textCompare.Font));
		}

		/// <summary>
		/// Form on which the text is measured.
		/// </summary>
		public Form ParentForm
		{
			get { return formParent; }
			// Null is ignored so that later measurements always have a form.
			set { if (value != null) formParent = value; }
		}

		/// <summary>
		/// Middle point of the text.
		/// </summary>
		public Point Location
		{
			get { return ptMiddle; }
			set
			{
				ptMiddle = value;
				DefineCover();
			}
		}

		/// <summary>
		/// Text to show; empty values are ignored.
		/// </summary>
		public string Text
		{
			get { return m_text; }
			set
			{
				// Empty text is ignored instead of replaced, keeping the non-empty rule from the
				// constructor.
				if (!String.IsNullOrEmpty(value))
				{
					m_text = value;

					// copy text size to the fields
                    SizeF sizeText = Auxi_Geometry.MeasureString(formParent, m_text, m_font);
					nW = Convert.ToInt32(sizeText.Width);
					nH = Convert.ToInt32(sizeText.Height);

					DefineCover();
				}
			}
		}

		/// <summary>
		/// Size of text, measured under current parameters.
		/// </summary>
		public Size Size
		{ get { return new Size(nW, nH); } }

		public int Width
		{ get { return nW; } }

		public int Height
		{ get { return nH; } }

		public Font Font
		{
			get { return m_font; }
			set
			{
				m_font = value;

				// copy text size to the fields
                SizeF sizeText = Auxi_Geometry.MeasureString(formParent, m_text, m_font);
				nW = Convert.ToInt32(sizeText.Width);
				nH = Convert.ToInt32(sizeText.Height);

				DefineCover();
			}
		}

		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		public Point[] Frame
		{
			get
			{
				return new Point[]
				{
					new Point(ptMiddle.X - nW / 2, ptMiddle.Y - nH / 2),
					new Point(ptMiddle.X + nW / 2, ptMiddle.Y - nH / 2),
					new Point(ptMiddle.X + nW / 2, ptMiddle.Y + nH / 2),
					new Point(ptMiddle.X - nW / 2, ptMiddle.Y + nH / 2)
				};
			}
		}

		public Rectangle RectAround
		{ get { return new Rectangle(new Point(ptMiddle.X - nW / 2, ptMiddle.Y - nH / 2), new Size(nW, nH)); } }

		public void Draw(Graphics grfx)
		{
			Auxi_Drawing.DrawText(grfx, m_text, m_font, 0.0, m_color, ptMiddle, TextBasis.M);
		}

		/// <summary>
		/// Define the cover of one node, set by RectAround property.
		/// </summary>
		public override void DefineCover()
		{
			// The cover is rebuilt from RectAround, so it must run again after any change of
			// position, text or font.
			cover = new Cover(new CoverNode[] {
				new CoverNode(0, RectAround) });
		}

		public override void Move(int cx, int cy)
		{
			// The cover is not redefined here and still marks the old position until DefineCover
			// runs again.
			ptMiddle = ptMiddle + new Size(cx, cy);
		}

		/// <summary>
		/// The single node moves the whole text by the left mouse button.
		/// </summary>
		public override bool MoveNode(int i, int dx, int dy, Point ptMouse,
			MouseButtons catcher)
		{
			bool bMinorChanges = false;

			// the single node always shifts by mouse drag with Left-click
			if (catcher == MouseButtons.Left)
			{
				Move(dx, dy);
				bMinorChanges = true;
			}

			return bMinorChanges;
		}

		/// <summary>
		/// Saver onto registry.
		/// </summary>
		public void IntoRegistry(RegistryKey regkey, string name)
		{
			// Twelve strings in this order; FromRegistry reads the point at index 2, text at 4,
			// font at 5 and color at 8.
			regkey.SetValue(name,
				new string[] {
					version.ToString(), ID.ToString(),
					ptMiddle.X.ToString(), ptMiddle.Y.ToString(),
					Text,
					Font.Name, Font.SizeInPoints.ToString(), ((int)Font.Style).ToString(),
					Color.A.ToString(), Color.R.ToString(), Color.G.ToString(), Color.B.ToString()
				}, RegistryValueKind.MultiString);
		}

		/// <summary>
		/// Creator from registry by name.
		/// </summary>
		public static MovableText FromRegistry(Form form, RegistryKey regkey, string name)
		{
			string[] sitems = (string[])regkey.GetValue(name);
			// Any version of 605 or higher is accepted, and extra trailing strings are allowed.
			if (form != null && sitems != null && sitems.Length >= 12
				&& Convert.ToInt32(sitems[0]) >= version)
			{
				MovableText mt = new MovableText(form,
					Auxi_Convert.ToPoint(sitems, 2), sitems[4], Auxi_Convert.ToFont(sitems, 5), Auxi_Convert.ToColor(sitems, 8));

				if (mt != null) mt.ID = Convert.ToInt64(sitems[1]);

				return mt;
			}
			return null;
		}

		/// <summary>
		/// Saver to file.
		/// </summary>
		public void IntoFile(BinaryWriter bw)
		{
			// Field order must match FromFile: version, ID, point, text, font, color.
			bw.Write(version);
			bw.Write(ID);

			bw.Write(ptMiddle.X);
			bw.Write(ptMiddle.Y);

			bw.Write(m_text);
			Auxi_IO.Write_Font(bw, Font);
			Auxi_IO.Write_Color(bw, Color);
		}

		/// <summary>
		/// Loader from file.
		/// </summary>
		public static MovableText FromFile(Form form, BinaryReader br)
		{
			int nver = br.ReadInt32();
			// Only version 605 is accepted; otherwise just the version is consumed and the stream
			// is left partway through the record.
			if (form != null && nver == version)
			{
				long lid = br.ReadInt64();

				// Arguments are evaluated left to right, which matches the order IntoFile writes
				// them.
				MovableText mt = new MovableText(form, Auxi_IO.Read_Point(br), br.ReadString(), Auxi_IO.Read_Font(br), Auxi_IO.Read_Color(br));

				if (mt != null) mt.ID = lid;

				return mt;
			}
			return null;
		}
	} // end of MovableText class
} // end of namespace
