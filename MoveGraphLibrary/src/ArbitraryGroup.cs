using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

namespace MoveGraphLibrary
{
	/// <summary>
	/// Frame with an optional title around an arbitrary set of elements.
	/// </summary>
	public class ArbitraryGroup: GraphicalObject
	{
		private const string nameGroup = "ArbGrp_";

		/// <summary>
		/// Version written first by both savers; FromRegistry accepts only exactly 606, FromFile
		/// accepts 606 or higher.
		/// </summary>
		private const int version = 606;
		private Form form;

		private Rectangle rcFrame, rcGap;
		private GroupVisibleParameters visparams;

		private bool bElementsMovable = true;

		private string m_title = "";
		/// <summary>
		/// Lower bound on frame width applied when FrameArea is set from outside.
		/// </summary>
		private int minWidthByTitle = 16;

		Delegate_Move SynchroMove;
		Delegate_NoParams UpdateGroup;
		Delegate_Draw DrawElems;
		Delegate_IntoMover AllIntoMover;

		/// <summary>
		/// Constructor1: from external DrawElems
		/// </summary>
		public ArbitraryGroup(Form formSrc, Rectangle rcElems, GroupVisibleParameters vispars,
			string strTitle, Delegate_Move onSynchroMove, Delegate_NoParams onUpdate,
			Delegate_Draw onDrawElems, Delegate_IntoMover onIntoMover)
		{
			form = formSrc; // links to form, containing elements

			// defines the framework
			ElemsAreaToFrame(formSrc, rcElems, vispars, strTitle);

			// preserves the links and defines title
			visparams = vispars;
			if (strTitle != null) m_title = strTitle;

			SynchroMove = onSynchroMove;
			UpdateGroup = onUpdate;
			DrawElems = onDrawElems;
			AllIntoMover = onIntoMover;
		}

		/// <summary>
		/// Frame grows outward from the elements area by SideSpaces (left, top, right, bottom);
		/// with a title the top also rises by half the title height, so the frame line runs through
		/// the title text.
		/// </summary>
		private void ElemsAreaToFrame(Form formSrc, Rectangle rcElems,
			GroupVisibleParameters vispars, string strTitle)
		{
			if (!String.IsNullOrEmpty(strTitle))
			{
				Size sizeTitleText = Auxi_Geometry.RoundMeasureString(formSrc, strTitle, vispars.TitleFont);

				// Width is at least 16 plus the title width, so a long title always fits; e.g.
				// elements 40 wide with side spaces 5 and 5 but title 70 wide gives 86, not 50.
				rcFrame = new Rectangle(
					rcElems.Left - vispars.SideSpaces[0],
					rcElems.Top - vispars.SideSpaces[1] - sizeTitleText.Height / 2,
					Math.Max(
					vispars.SideSpaces[0] + rcElems.Width + vispars.SideSpaces[2],
					16 + sizeTitleText.Width),
					sizeTitleText.Height / 2 + vispars.SideSpaces[1] + rcElems.Height + vispars.SideSpaces[3]);
			}

			// define frame without title
			else
				rcFrame = Rectangle.FromLTRB(
					rcElems.Left - vispars.SideSpaces[0],
					rcElems.Top - vispars.SideSpaces[1],
					rcElems.Right + vispars.SideSpaces[2],
					rcElems.Bottom + vispars.SideSpaces[3]);
		}

		/// <summary>
		/// Inverse of ElemsAreaToFrame, but when the title forced a wider frame the returned width
		/// includes that extra, so it can exceed the original elements width.
		/// </summary>
		private Rectangle ElemsAreaFromFrame()
		{
			// Must be measured with the same form and font as in ElemsAreaToFrame, or the area
			// drifts on each save or parameter change.
			int floorTitle = 0;
			if (!String.IsNullOrEmpty(m_title))
				floorTitle = Auxi_Geometry.RoundMeasureString(form, m_title, visparams.TitleFont).Height / 2;

			return new Rectangle(rcFrame.Left + visparams.SideSpaces[0],
				rcFrame.Top + floorTitle + visparams.SideSpaces[1],
				rcFrame.Width - visparams.SideSpaces[0] - visparams.SideSpaces[2],
				rcFrame.Height - floorTitle - visparams.SideSpaces[1] - visparams.SideSpaces[3]);
		}

		public GroupVisibleParameters GroupVisibleParameters
		{
			get { return visparams; }
			set
			{
				// preserves the elements area
				Rectangle rcElems = ElemsAreaFromFrame();

				// redefines framework
				visparams = value; // sets the new values
				ElemsAreaToFrame(form, rcElems, visparams, m_title);
				// define cover
				DefineCover();
			}
		}

		public bool ElementsMovable
		{ get { return bElementsMovable; } }

		public void IntoMover(Mover mv, int iPos)
		{
			AllIntoMover(mv, iPos);
		}

		public string Title
		{ get { return m_title; } }

		public Rectangle FrameArea
		{
			get { return rcFrame; }
			set
			{
				rcFrame = value;
				rcFrame.Width = Math.Max(rcFrame.Width, minWidthByTitle);
				DefineCover();
			}
		}

		public void Update()
		{
			UpdateGroup();
		}

		public void Draw(Graphics grfx)
		{
			Auxi_Drawing.CurvedFrameWithTitle(grfx, rcFrame, visparams, m_title);

			// draws all contents
			if (DrawElems != null)
				DrawElems(grfx);
		}

		/// <summary>
		/// Sets and supports the equality of rectangle left-top and location point.
		/// </summary>
		public Point Location
		{
			get { return rcFrame.Location; }
			// Goes through Move so the gap and the elements shift along with the frame.
			set { Move(value.X - rcFrame.Left, value.Y - rcFrame.Top); }
		}

		/// <summary>
		/// Defines the cover: the title gap (if title present) and the area around the frame.
		/// </summary>
		public override void DefineCover()
		{
			// cover nodes
			CoverNode[] arr = new CoverNode[2];
		
			// define movement rights with Node A
			if (!String.IsNullOrEmpty(m_title) && bElementsMovable)
			{
				Size sizeTitleText = Auxi_Geometry.RoundMeasureString(form, m_title, visparams.TitleFont);
				rcGap = Auxi_Geometry.CurvedFrameGapArea(rcFrame,
					visparams.TitleAlignmentCoef, sizeTitleText, visparams.TitleSideSpace);

				// Node 0 is the title gap; it is listed before the full-area node so a press on
				// the title slides it rather than moving the whole group.
				arr[0] = new CoverNode(0, rcGap, Cursors.SizeWE);
			}
			else // close around area
				arr[0] = new CoverNode(0, rcFrame.Location, 0f);

			// define all cover
			Rectangle rcFormCover = Rectangle.FromLTRB(rcFrame.Left - 3, rcFrame.Top - 3, rcFrame.Right + 3, rcFrame.Bottom + 3);
			arr[1] = new CoverNode(1, rcFormCover, Cursors.Hand);

			cover = new Cover(arr); // formation

			// Movable comes from the base class; the cover is rebuilt whole here, so freezing must
			// be reapplied after each rebuild.
			if (!Movable) // freeze immediately
				cover.SetFreedom(MovementFreedom.Freeze);
		}

		/// <summary>
		/// Moves the elements with also shifting the group frame itself.
		/// </summary>
		public override void Move(int dx, int dy)
		{
			rcFrame.X += dx;
			rcFrame.Y += dy;
			if (!String.IsNullOrEmpty(m_title))
			{
				// rcGap is only defined when a title exists.
				rcGap.X += dx;
				rcGap.Y += dy;
			}
			// Must be set; elements follow the frame only through this delegate.
			SynchroMove(dx, dy);
		}

		/// <summary>
		/// Node 0 slides the title along the frame, node 1 moves the whole group.
		/// </summary>
		public override bool MoveNode(int i, int dx, int dy, Point ptM,
			MouseButtons catcher)
		{
			bool bMovingResult = false;

			if (catcher == MouseButtons.Left)
			{
				switch (i)
				{				
					// only if not untitled
					case 0:
						if (!String.IsNullOrEmpty(m_title))
						{
							// calculates left-right limiting values
							int nLeft = rcFrame.Left + 8;
							int nRight = rcFrame.Right - rcGap.Width - 8;
							int nNewlyX = rcGap.X + dx;

							// A step that would cross a limit is rejected, not clamped, so a fast
							// drag can stop the title short of the end.
							if (nLeft <= nNewlyX && nNewlyX <= nRight)
							{
								// Only the coefficient changes here; rcGap itself is not moved, so
								// the gap is placed by the next DefineCover call.
								visparams.TitleAlignmentCoef = (nNewlyX - nLeft) / (double)(nRight - nLeft);
								bMovingResult = true;
							}
						}
						break;
				
					// a whole form relocation
					case 1:
						Move(dx, dy);
						bMovingResult = true; // always moves
						break;
				}
			}

			return bMovingResult;
		}

		/// <summary>
		/// Saver onto registry.
		/// </summary>
		public void IntoRegistry(RegistryKey regkey, string strA)
		{
			try
			{
				// get the elements area back
				Rectangle rcElems = ElemsAreaFromFrame();

				// Stores the elements area, not the frame, so restoring rebuilds the frame with
				// the loaded parameters; seven strings, checked by FromRegistry.
				regkey.SetValue(nameGroup + strA,
					new string[] {
						version.ToString(), ID.ToString(),
						rcElems.X.ToString(), rcElems.Y.ToString(),
						rcElems.Width.ToString(), rcElems.Height.ToString(),
						m_title
					}, RegistryValueKind.MultiString);

				// visual
				visparams.IntoRegistry(regkey, "VisPar_" + strA);
			}
			catch { }
		}

		/// <summary>
		/// Creator from registry by name.
		/// </summary>
		public static ArbitraryGroup FromRegistry(Form formSrc, RegistryKey regkey,
			string strA, Delegate_Move onSynchroMove, Delegate_NoParams onUpdate,
			Delegate_Draw onDrawElems, Delegate_IntoMover onIntoMover)
		{
			try
			{
				// get the array of strings back
				string[] sitems = (string[])regkey.GetValue(nameGroup + strA);
				// Any length other than seven or any version other than 606 is treated as absent.
				if (sitems == null || sitems.Length != 7
					|| Convert.ToInt32(sitems[0]) != version) return null;

				// restore array of visual parameters
				GroupVisibleParameters vispars = GroupVisibleParameters.FromRegistry(
					regkey, "VisPar_" + strA);
				if (vispars == null) return null; // failed to create visual parameters

				// new group over the new elements area
				ArbitraryGroup group = new ArbitraryGroup(formSrc,
					Auxi_Convert.ToRectangle(sitems, 2), vispars, sitems[6],
					onSynchroMove, onUpdate, onDrawElems, onIntoMover);

				// recover the ID
				if (group != null)
					group.ID = Convert.ToInt64(sitems[1]);

				return group;
			}
			catch { return null; }
		}

		/// <summary>
		/// Saver to disk.
		/// </summary>
		public void IntoFile(BinaryWriter bw)
		{
			try
			{
				// save the version
				bw.Write(version);

				// save the ID and elements area
				bw.Write(ID);
				Auxi_IO.Write_Rectangle(bw, ElemsAreaFromFrame());

				// title and visual
				bw.Write(m_title);
				visparams.IntoFile(bw);
			}
			catch { }
		}

		/// <summary>
		/// Loader from disk.
		/// </summary>
		public static ArbitraryGroup FromFile(Form formSrc, BinaryReader br, Delegate_Move
			onSynchroMove, Delegate_NoParams onUpdate, Delegate_Draw onDrawElems,
			Delegate_IntoMover onIntoMover)
		{
			try
			{
				int nver = br.ReadInt32();
				// No upper bound on version, unlike FromRegistry.
				if (nver < version) return null;

				long lid = br.ReadInt64();
				Rectangle rcElems = Auxi_IO.Read_Rectangle(br);

				string title = br.ReadString();
				GroupVisibleParameters vispars = GroupVisibleParameters.FromFile(br);
				if (vispars == null) return null; // elimination of undefined visparams

				// new group by the values
				ArbitraryGroup group = new ArbitraryGroup(formSrc, rcElems,
					vispars, title, onSynchroMove, onUpdate, onDrawElems, onIntoMover);

				// restore the ID
				if (group != null)
					group.ID = lid;

				return group;
			}
			catch { return null; }
		}
	} // end of ArbitraryGroup class
} // end of namespace
