/*
 * Edits the parameters of one vertical scale and writes every change straight into that scale,
 * raising Changed so the owner can redraw. The constructor only builds controls and measures text,
 * so InitParams must be called before the form is shown: it lays out three groups (numbers, lines
 * and ticks, comments), may replace that layout with one saved in the registry, then fills the
 * controls from the scale and builds the mover. Mouse handlers pass presses, moves and releases to
 * the mover, which drags the groups, the scale sketch and the rotating text sample. Closing the
 * form unlinks it from the scale and saves the layout to the registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using MoveGraphLibrary.Properties;

namespace MoveGraphLibrary
{
	/// <summary>
	/// Represents a form for the display and change of parameters of the vertical scale.
	/// </summary>
	public partial class Form_VerScaleParams : Form
	{
		/// <summary>
		/// Subkey name appended to the executable-defined registry path; SaveInfoToRegistry and
		/// RestoreFromRegistry must use the same name or saved layouts are not found.
		/// </summary>
		const string strAddRegKey = "Form_VerScaleParams";
		/// <summary>
		/// Registry value holding 14 strings: version number, font, client size and the rectangles
		/// of the numbers and comments groups.
		/// </summary>
		const string nameSizes = "Sizes";
		/// <summary>
		/// Assigned in InitParams; nearly every handler and OnFormClosing dereference it, so the
		/// form cannot be used before InitParams.
		/// </summary>
		private Scale scale;
		/// <summary>
		/// Null when the scale has no parent; ViewByMoverStatus then disables all comment editing,
		/// because comments need the parent's mover rebuilt.
		/// </summary>
		Delegate_NoParams RenewParentMover;
		/// <summary>
		/// Font and colour used for the next added comment and applied to the selected one by the
		/// font and colour buttons; selecting a list row replaces them with that comment's values.
		/// </summary>
		Font fontComment; Color clrComment;
		/// <summary>
		/// Press and release points; their distance decides whether a right release counts as a
		/// click, and the release point positions context menus.
		/// </summary>
		Point ptMouse_Down, ptMouse_Up;
		/// <summary>
		/// Holds every movable object of this form; RenewMover clears and refills it whenever
		/// groups, sketch or sample are replaced.
		/// </summary>
		Mover mover;
		Group groupNumbers, groupComments;
		ElasticGroup groupLines;
		/// <summary>
		/// Small picture of the scale; its Anchor is the reference point for the numbers'
		/// rotation-centre shift stored in the scale.
		/// </summary>
		ScaleSketch sketch;
		/// <summary>
		/// Draggable text that shows the numbers' angle and rotation centre; created only after the
		/// scale is known.
		/// </summary>
		SpottedTextSample spottedSample;
		/// <summary>
		/// Order matters: indices 0 to 5 match strsLines and the first six items of
		/// menuOnGroupLines, 6 and 7 are the colour and flip buttons.
		/// </summary>
		Control[] ctrlsGroupLines;
		/// <summary>
		/// Sizes of strsNumbers measured in the form font; used only for layout widths and heights
		/// of the numbers group.
		/// </summary>
		SizeF[] sizefStrsNumbers;
		/// <summary>
		/// Labels for the first six entries of ctrlsGroupLines, in the same order.
		/// </summary>
		string[] strsLines = { "Main line", "Inner ticks", "End ticks", "Ticks",
			"Subticks", "SubIntervals" };
		/// <summary>
		/// Index 0 is the numbers group title; indices 1 to 8 are labels drawn in OnPaint beside
		/// controls rather than placed as Label controls.
		/// </summary>
		string[] strsNumbers =  { "Numbers", "Top", "Adjust to grid", "Inner", "step",
			"lines", "Bottom", "Adjust to grid", "Format" };
		Spaces spaces;

		/// <summary>
		/// Computed once in the constructor from the designer sizes and used as the base for the
		/// comments group's default size.
		/// </summary>
		int minWidth_listComments, minHeight_listComments;

		/// <summary>
		/// Set in InitParams just before the first CreateSpottedSample, which does nothing while it
		/// is false.
		/// </summary>
		bool bSourceDeclared = false;
		/// <summary>
		/// ItemCheck_listTexts writes check changes into scale comments only once this is true,
		/// that is after InitParams has finished.
		/// </summary>
		bool bAfterInit = false;
        /// <summary>
        /// Saved as the first registry string; RestoreFromRegistry ignores saved data whose first
        /// string is a different number.
        /// </summary>
        int version = 606;

		/// <summary>
		/// Occurs when any parameter of the scale is changed from the form.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Constructor of the form.
		/// </summary>
		public Form_VerScaleParams (Font fnt)
		{
			// Controls must exist before the font is applied and sizes are measured below.
			InitializeComponent();

			mover = new Mover (this);		// create it before initializing controls
			mover.Clipping = Clipping.Safe;

			// With a null font the designer font stays; comments start with the form's font and
			// fore colour either way.
			if (fnt != null)
				this.Font = fnt;
			fontComment = this.Font;
			clrComment = this.ForeColor;

			// Measured after the font assignment so that label widths match what OnPaint draws.
			sizefStrsNumbers =
				Auxi_Geometry.MeasureStrings (this, strsNumbers);
			spaces = new Spaces (this);

			// The panel spans from the step box's top to the min-lines box's bottom so each radio
			// button can sit beside its text box; with designer values 185 - 135 gives 50.
			panelOrigin.Height = textMinLines.Bottom - textStep.Top;
			panelOrigin.Width = radioStep.Width;
			// Centres radioStep on textStep: (22 - 16) / 2 = 3.
			radioStep.Top = (textStep.Height - radioStep.Height) / 2;
			// Centres radioMinLines on textMinLines at the panel's bottom: 50 - 22 + 3 = 31.
			radioMinLines.Top = panelOrigin.Height - textMinLines.Height +
				(textMinLines.Height - radioMinLines.Height) / 2;

			// Integer arithmetic: a 200 px list gives a minimum of 133; minimum height is three
			// button heights, 84 with 28 px buttons.
			minWidth_listComments = listComments.Width * 2/3;
			minHeight_listComments = 3 * btnDelete.Height;
		}

		//-------------------------------------------------------------------
		// Handling Form events ............................................

		/// <summary>
		/// It is called while the form window is closing.
		/// </summary>
		private void OnFormClosing (object sender, FormClosingEventArgs e)
		{
			scale.VerParamsForm = null;	// stop relations with the form
			// Layout is saved on every close, whatever the close reason.
			SaveInfoToRegistry();
		}

		//-------------------------------------------------------------------
		// Init of parameters whatever source .............................

		/// <summary>
		/// Initializes form parameters on the base of the look of the directly
		/// connected scale.
		/// </summary>
		/// <param name="scaleIn">The vertical scale connected to the form.</param>
		/// <param name="strTitle">Title of the form.</param>
		/// <param name="moverRenew">The delegate called to renew mover of the parent object,
		/// or null - in case the parent of the scale is absent.</param>
		public void InitParams (Scale scaleIn, string strTitle, Delegate_NoParams moverRenew)
		{
			// Built first because both DefaultView and RestoreFromRegistry read this array.
			ctrlsGroupLines = new Control[8] { checkMainLine, checkInnerTicks,
				checkEndTicks, posintTicksLen, posintSubTicksLen, numericSubIntervals,
				btnLineClr, btnFlipTicks };

			// DefaultView builds all groups and the sketch from scratch; RestoreFromRegistry may
			// then replace font, sizes, groupLines and sketch with saved ones.
			DefaultView();
			RestoreFromRegistry();

			// Set only after layout, since SetSketchTicks below needs both the sketch and the
			// scale.
			scale = scaleIn;
			SetSketchTicks();
			// A restored sketch may carry another colour, so it is taken from the scale again.
			sketch.Color = scale.LineColor;
			this.Text = strTitle;
			RenewParentMover = moverRenew;

			// Must precede CreateSpottedSample, which otherwise leaves spottedSample null and
			// breaks RenewMover and OnPaint.
			bSourceDeclared = true;

			// Setting checkAdjustLT and checkAdjustRB here fires their CheckedChanged handlers
			// when the state differs, which write the same values back and raise Changed.
			ShowPhysParams();

			// Checking one radio fires CheckedChanged_GridCalcType, which also enables the
			// matching text box; without this the step and min-lines boxes keep designer state.
			radioStep.Checked =
				scale.GridOrigin == GridOrigin.ByStep;
			radioMinLines.Checked =
				scale.GridOrigin == GridOrigin.ByMinLines;
			// These check boxes react to MouseClick, not CheckedChanged, so setting Checked from
			// code writes nothing back to the scale.
			checkNumLT.Checked = scale.ShowNumLT;
			checkNumInner.Checked = scale.ShowNumInner;
			checkNumRB.Checked = scale.ShowNumRB;
			// Selecting the format fires SelectedIndexChanged_comboFormat, which stores the format
			// and reshows the values.
			ShowFormat();
			CreateSpottedSample();

			// As above, only mouse clicks on these boxes change the scale.
			checkMainLine.Checked = scale.ShowLine;
			checkInnerTicks.Checked = scale.ShowInnerTicks;
			checkEndTicks.Checked = scale.ShowEndTicks;
			// Setting the text fires TextChanged_numericTicksLen, which also clamps SubTicksLen,
			// so ticks length must be set before subticks length.
			posintTicksLen.Text = scale.TicksLen.ToString();
			posintSubTicksLen.Text = scale.SubTicksLen.ToString();
			// NumericUpDown accepts only 1 to 10 here; a SubIntervals value outside that range
			// makes this setter throw ArgumentOutOfRangeException.
			numericSubIntervals.Value = scale.SubIntervals;

			// Fills rows while bAfterInit is still false, so check states are not written back.
			FillCommentsList();
			CommentButtonsView();

			// Tooltips spell out current colours and fonts, since the buttons show only images.
			toolTip1.SetToolTip (btnLineClr, Auxi_Convert.ClrToStr(
				scale.LineColor, ColorStr.IN_ROWS));
			toolTip1.SetToolTip (btnNumsClr, Auxi_Convert.ClrToStr(
				scale.NumbersColor, ColorStr.IN_ROWS));
			toolTip1.SetToolTip (btnNumsFont,
				Auxi_Convert.FontInDetails (scale.Font));
			toolTip1.SetToolTip (btnCommentClr, Auxi_Convert.ClrToStr(
				clrComment, ColorStr.IN_ROWS));
			toolTip1.SetToolTip (btnCommentFont,
				Auxi_Convert.FontInDetails (fontComment));
            toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);

			scaleIn.VerParamsForm = this;	// create relation to the form

			// Both calls only disable controls and never re-enable them.
			ViewByMoverStatus();
			ViewByImmutableParams();
			// Must follow CreateSpottedSample because the mover receives spottedSample.
			RenewMover();

			// From now on comment check changes in the list are applied to the scale.
			bAfterInit = true;
		} // InitParams (scale.. delegate..)

		//-------------------------------------------------------------------
		// Appearance of form ..............................................

		private void DefaultView()
		{
			// groupNumbers
			Rectangle rectNum = new Rectangle (
				new Point (spaces.FormSideSpace, spaces.Ver_betweenFrames),
				GroupNumbersSize());
			// NumbersGroupMoveResize places all numbers controls from the group's rectangle;
			// DefaultView also calls it directly below.
			groupNumbers = new Group (this, rectNum, strsNumbers[0],
				NumbersGroupMoveResize);

			// groupLines
			ctrlsGroupLines[0].Location = new Point (350, 50);
			// Stacks the lines controls down from the first control's location, (350, 50), then
			// the whole group is moved next to the numbers group.
			GroupLinesDefaultView();

			// Lines group starts one frame gap right of the numbers group, at the same top.
			groupLines.Location = new Point (groupNumbers.Right +
				spaces.Hor_betweenFrames, groupNumbers.Top);

			// groupComments
			listComments.Width = minWidth_listComments * 3/2;
			// Default list size is 3/2 of the minimum width and the minimum height.
			listComments.Height = minHeight_listComments;
			// Leaves room for a vertical scroll bar plus 4 px so the single column never forces a
			// horizontal scroll bar.
			listComments.Columns[0].Width = listComments.Width
				- (SystemInformation.VerticalScrollBarWidth + 4);
			// Width holds the list, a gap and the button column; height holds five stacked buttons
			// and two gaps inside the frame.
			int wGrComments = spaces.Left_inFrame +	listComments.Width
				+ spaces.HorMin + btnDelete.Width + spaces.Right_inFrame;
			int hGrComments = spaces.Top_inFrame + 5 *
				btnDelete.Height + 2 * spaces.VerMin + spaces.Btm_inFrame;
			Rectangle rectLbl = new Rectangle (rectNum.Left,
				rectNum.Bottom + spaces.Ver_betweenFrames,
				wGrComments, hGrComments);
			// The RectRange is built from 2/3 and 3 times the default width and 1 and 3 times the
			// default height, bounding how the comments frame may be resized.
			groupComments = new Group (this, rectLbl,
				new RectRange (2 * wGrComments/3, 3 * wGrComments,
					hGrComments, 3 * hGrComments),
				"Comments", CommentsGroupMoveResize);

			// sketch
			sketch = new ScaleSketch (ScaleSketchOrigin.NumScale,
				LineDir.Ver, new Point (
					Auxi_Geometry.Middle(groupLines.FrameArea).X,
					Auxi_Geometry.Middle(rectLbl).Y),
				30, 0, Color.Blue);

			// form.ClientSize
			NumbersGroupMoveResize();
			// After both groups are placed, the client area is sized to reach the lines group's
			// right edge and the comments group's bottom.
			CommentsGroupMoveResize();
			ClientSize = new Size (groupLines.FrameArea.Right +
				spaces.FormSideSpace, rectLbl.Bottom + spaces.FormBtmSpace);
		} // DefaultView

		//..................................................................

		private void GroupLinesDefaultView()
		{
			// all the controls
			for (int i = 0; i < ctrlsGroupLines.Length; ++i)
				ctrlsGroupLines[i].Visible = true;

			// locations
			int l = ctrlsGroupLines[0].Location.X;
			// Controls 1 to 5 are stacked under the previous one at the same X, each VerMin below
			// it.
			for (int i = 1; i < 6; ++i)
				ctrlsGroupLines[i].Location = new Point (l,
					ctrlsGroupLines[i - 1].Bounds.Bottom + spaces.VerMin);

			// CommentedControlLs
			List <ElasticGroupElement> list = new List<ElasticGroupElement>();
			// Each of the first six controls gets its strsLines label on its east side, centred
			// vertically.
			for (int i = 0; i < 6; ++i)
				list.Add (new ElasticGroupElement (
					new CommentedControl (this,	ctrlsGroupLines[i],
					Side.E, 0.5, strsLines[i])));

			// btnLineClr, btnFlipTicks
			l = list[1].CommentedControl.RectAround.Right + 20;
			// Colour and flip buttons form a column 20 px right of the inner-ticks label, level
			// with the first control.
			ctrlsGroupLines[6].Location = new Point (l, ctrlsGroupLines[0].Top);
			ctrlsGroupLines[7].Location = new Point (l, ctrlsGroupLines[6].Bottom + spaces.VerMin);
			list.Add (new ElasticGroupElement (ctrlsGroupLines[6]));
			list.Add (new ElasticGroupElement (ctrlsGroupLines[7]));

			// group
			groupLines = new ElasticGroup (this, list, "Lines and ticks");
			// Labels stay attached to their controls; Click_miFixUnfixElements and
			// RestoreFromRegistry reset this to false again.
			groupLines.CommentsMovable = false;
		}

		//..................................................................

		private Size GroupNumbersSize()
		{
			Size result = new Size();

			// Width is the widest of three rows: end-value rows with the longer of "Top"/"Bottom",
			// the inner row with the radio panel, and the bottom row of three buttons, combo and
			// "Format".
			int w1 = checkNumRB.Width + spaces.HorMin/2 +
				Convert.ToInt32 (Math.Max (sizefStrsNumbers[1].Width,
				sizefStrsNumbers[6].Width)) + 2 * spaces.HorMin + textRB.Width;
			int w2 = checkNumRB.Width + spaces.HorMin/2 +
				panelOrigin.Width + spaces.HorMin + textStep.Width;
			int w3 = 3 * btnNumsFont.Width + spaces.HorMin + comboFormat.Width + 
				spaces.HorMin + Convert.ToInt32 (sizefStrsNumbers[8].Width);
			int wMax = Math.Max (Math.Max (w1, w2), w3);

			result.Width = spaces.Left_inFrame + wMax + spaces.Right_inFrame;

			// Label height, taken from the "Numbers" string.
			int h = Convert.ToInt32 (sizefStrsNumbers[0].Height);

			// Adds rows in the same vertical order as NumbersGroupMoveResize, so a change to one
			// layout needs the same change in the other.
			result.Height = spaces.Top_inFrame +
				textLT.Height + spaces.VerMin +
				h + 2 * spaces.VerMin +
				h + spaces.VerMin +
				panelOrigin.Height + 2 * spaces.VerMin +
				textRB.Height + spaces.VerMin +
				h +	2 * spaces.VerMin +
				btnNumsFont.Height + spaces.Left_inFrame;

			return result;
		}

		//..................................................................

		private void NumbersGroupMoveResize()
		{
			// All positions derive from the group's current rectangle, so this runs after every
			// move or resize of the group.
			Rectangle rectNum = groupNumbers.RectAround;
			int xLeft = rectNum.Left + spaces.Left_inFrame;
			int xRight = xLeft + checkNumLT.Width + spaces.HorMin / 2;
			int xFlip = xRight + spaces.HorMin / 2;
			// Value boxes start right of the wider of the "Top" and "Bottom" labels plus two gaps,
			// keeping the three text columns aligned.
			int xText = xRight + Convert.ToInt32 (Math.Max (sizefStrsNumbers[1].Width,
				sizefStrsNumbers[6].Width)) + 2 * spaces.HorMin;
			int h = Convert.ToInt32 (sizefStrsNumbers[0].Height);

			int yTop = rectNum.Top + spaces.Top_inFrame;
			// Each check box is centred vertically on the text box of its row.
			int yChkLT = yTop + textLT.Height/2 - checkNumLT.Height/2;
			int yFlipLT = yTop + textLT.Height + spaces.VerMin +
				h/2 - checkAdjustLT.Height/2;
			int yPanel = yTop + textLT.Height + spaces.VerMin + h + 2 * spaces.VerMin;	// bound of inner numbers
			int yInner = yPanel + h/2 - checkNumInner.Height/2;
			int yInnerPoint = yInner + checkNumInner.Height/2 + h/2 + spaces.VerMin;		// panelOrigin parts

			// The bottom-value row begins below the radio panel, which spans the step and
			// min-lines boxes.
			int yRB = yInnerPoint + panelOrigin.Height + 2 * spaces.VerMin;
			int yChkRB = yRB + textRB.Height/2 - checkNumRB.Height/2;
			int yFlipRB = yRB + textRB.Height + spaces.VerMin +
				h/2 - checkAdjustRB.Height/2;
			// The buttons and format combo row sits below the bottom value and its adjust label.
			int yCombo = yRB + textRB.Height + spaces.VerMin + h + 2 * spaces.VerMin;

			// View
			int yComboCenter = yCombo + btnNumsFont.Height/2;

			// Places
			// LT
			checkNumLT.Location = new Point (xLeft, yChkLT);
			textLT.Location = new Point (xText, yTop);
			checkAdjustLT.Location = new Point (xFlip, yFlipLT);

			// Inner
			checkNumInner.Location = new Point (xLeft, yInner);
			panelOrigin.Location = new Point (xFlip, yInnerPoint);
			textStep.Location = new Point (xText, panelOrigin.Top);
			// Min-lines box is bottom-aligned with the panel so it stays beside radioMinLines.
			textMinLines.Location = new Point (xText, panelOrigin.Bottom -
				textMinLines.Height);

			// RB
			checkNumRB.Location = new Point (xLeft, yChkRB);
			textRB.Location = new Point (xText, yRB);
			checkAdjustRB.Location = new Point (xFlip, yFlipRB);
			btnSwapValues.Location = new Point (xLeft, yCombo);
			btnNumsClr.Location = new Point (btnSwapValues.Right, btnSwapValues.Top);
			btnNumsFont.Location = new Point (btnNumsClr.Right, btnSwapValues.Top);
			comboFormat.Location = new Point (btnNumsFont.Right + spaces.HorMin,
				yComboCenter - comboFormat.Height/2);
			// Repaints at once so controls and drawn labels do not lag apart during dragging.
			Update();
		}

		//..................................................................

		private void CommentsGroupMoveResize()
		{
			Rectangle rectLbl = groupComments.RectAround;
			// Buttons form a column at the frame's right edge: three from the top, Add at the
			// bottom and Modify just above Add.
			int xBtnR = rectLbl.Right - (btnDelete.Width + spaces.Right_inFrame);
			btnDelete.Location = new Point(xBtnR, rectLbl.Top + spaces.Top_inFrame);
			btnCommentClr.Location = new Point (xBtnR, btnDelete.Bottom);
			btnCommentFont.Location = new Point (xBtnR, btnCommentClr.Bottom);
			btnAdd.Location = new Point (xBtnR, rectLbl.Bottom - (btnAdd.Height + spaces.Btm_inFrame));
			btnModify.Location = new Point (xBtnR, btnAdd.Top - (btnModify.Height + spaces.VerMin));
			int xListL = rectLbl.X + spaces.Left_inFrame;
			// The list fills the space left of the button column down to Modify's top, so it grows
			// with the frame.
			listComments.Bounds = new Rectangle
			(
				xListL,
				rectLbl.Y + spaces.Top_inFrame,
				xBtnR - spaces.HorMin - xListL,
				btnModify.Top - spaces.VerMin - (rectLbl.Y + spaces.Top_inFrame)
			);
			listComments.Columns[0].Width = listComments.Width - (SystemInformation.VerticalScrollBarWidth + 4);
			// The new-comment box lies under the list, level with the Modify and Add buttons.
			textNewComment.Bounds = new Rectangle (xListL, btnModify.Top,
				listComments.Width, btnAdd.Bottom - btnModify.Top);
			Update();
		}

		//-------------------------------------------------------------------
		// Handling mover ..................................................

		/// <summary>
		/// Creates mover for the scale.
		/// </summary>
		private void RenewMover()
		{
			// Each Insert at index 0 pushes earlier entries back, so the final order is sample,
			// sketch, numbers group, lines group elements, then comments group.
			mover.Clear();
			mover.Insert (0, groupComments);
			groupLines.IntoMover (mover, 0);
			mover.Insert (0, groupNumbers);
			mover.Insert (0, sketch);
			mover.Insert (0, spottedSample);
		}

		//-------------------------------------------------------------------
		// Sketches ........................................................

		private void SetSketchTicks()
		{
			// Example: TicksLen 8 on Side.W gives -8 for the sketch; with both end and inner ticks
			// hidden it gives 0 whatever the side.
			int len = scale.TicksLen;
			if (scale.TicksSide == Side.W)	// West side: up sign;
				len *= -1;					// east: down sign
			if (!scale.ShowEndTicks && !scale.ShowInnerTicks)
				len = 0;

			sketch.TicksLen = len;
		}

		//..................................................................

		private void CreateSpottedSample()
		{
			// Anchored at the sketch anchor shifted by the scale's rotation-centre offsets; each
			// call replaces the instance, so RenewMover must follow to register the new one.
			if (bSourceDeclared)
				spottedSample = new SpottedTextSample (this,
					sketch.Anchor + new Size (scale.RotCenterXshift, scale.RotCenterYshift),
					scale.RotationCenter, "Sample", new Font ("Courier", 12),
					scale.NumbersAngle, Color.Black);
		}

		//-------------------------------------------------------------------
		// Refreshing view by status of something else .....................

		private void MoverRenewAttempt()
		{
			// Comments are moved through the parent's mover, so changes to their number or size
			// ask the parent to rebuild it.
			if (RenewParentMover != null)
				RenewParentMover();
		}

		//..................................................................

		private void ViewByMoverStatus()
		{
			if (RenewParentMover == null)
				DisableGroupComments();
		}

		//..................................................................

		private void ViewByImmutableParams()
		{
			// ImmutableParams is a bit set; each set flag disables the matching controls.
			if ((scale.ImmutableParams & Immutable.ValueLT) != 0)
			{
				textLT.Enabled = false;
				checkAdjustLT.Enabled = false;
			}

			if ((scale.ImmutableParams & Immutable.ValueRB) != 0)
			{
				textRB.Enabled = false;
				checkAdjustRB.Enabled = false;
			}

			if ((scale.ImmutableParams & Immutable.ValuesSwap) != 0)
				btnSwapValues.Enabled = false;

			if ((scale.ImmutableParams & Immutable.Comments) != 0)
				DisableGroupComments();
		}

		//..................................................................
		
		void DisableGroupComments()
		{
			listComments.Enabled = false;
			textNewComment.Enabled = false;
			btnDelete.Enabled = false;
			btnCommentClr.Enabled = false;
			btnCommentFont.Enabled = false;
			btnModify.Enabled = false;
			btnAdd.Enabled = false;
		}

		//-------------------------------------------------------------------
		// Parmeters and refreshing of view ................................

		/// <summary>
		/// Shows the available value formats in ComboBox and selects the current one.
		/// </summary>
		public void ShowFormat()
		{
			// Rebuilt from Auxi_Convert.valueformats in array order, which
			// SelectedIndexChanged_comboFormat relies on when it indexes that array.
			comboFormat.Items.Clear();

			foreach (string format in Auxi_Convert.valueformats)
				comboFormat.Items.Add (format);

			// If the scale's format is not in the list, nothing is selected.
			int index = comboFormat.FindStringExact (scale.ValuesFormat);
			if (index >= 0)
				comboFormat.SelectedIndex = index;
		}

		//..................................................................

		/// <summary>
		/// Shows contents of parameters.
		/// </summary>
		public void RefreshView()
		{
			// Reloads the controls from the scale after it was changed elsewhere; unlike
			// InitParams it neither rebuilds the sample nor the mover.
			ShowPhysParams();

			checkMainLine.Checked = scale.ShowLine;
			checkInnerTicks.Checked = scale.ShowInnerTicks;
			checkEndTicks.Checked = scale.ShowEndTicks;
			posintTicksLen.Text = scale.TicksLen.ToString();
			posintSubTicksLen.Text = scale.SubTicksLen.ToString();
			numericSubIntervals.Value = scale.SubIntervals;

			checkNumLT.Checked = scale.ShowNumLT;
			checkNumInner.Checked = scale.ShowNumInner;
			checkNumRB.Checked = scale.ShowNumRB;
			ShowFormat();

			FillCommentsList();
			CommentButtonsView();

			ViewByMoverStatus();
			ViewByImmutableParams();
		}

		//..................................................................

		private void FillCommentsList()
		{
			listComments.Items.Clear();
			foreach (CommentToRect comment in scale.Comments)
			{
				string [] txt = new string[1];
				// Line breaks become spaces so every comment fits one row; row index equals index
				// in scale.Comments, which all comment handlers rely on.
				txt[0] = comment.Text.Replace ("\r\n", " ");
				ListViewItem item = new ListViewItem (txt);
				item.Checked = comment.Visible;
				listComments.Items.Add (item);
			}
		}

		//..................................................................

		private void CommentButtonsView()
		{
			// Modify, delete, colour and font need a selected row; Add stays available.
			bool b = (listComments.Items.Count > 0) && listComments.SelectedIndices.Count > 0;
			btnModify.Enabled = b;
			btnDelete.Enabled = b;
			btnCommentClr.Enabled = b;
			btnCommentFont.Enabled = b;
		}

		//..................................................................

		// Recreates the sample and redraws the sketch
		public void RedrawSketch()
		{
			// Sample is rebuilt from the scale's current angle and shift, then registered in the
			// mover.
			CreateSpottedSample();
			RenewMover();
			this.Invalidate();
		}

		//..................................................................

		private void ShowPhysParams()
		{
			// End values and step use the scale's format string; the min-lines count is an integer
			// and shown plainly.
			textLT.Text = scale.ValueLT.ToString (scale.ValuesFormat);
			textRB.Text = scale.ValueRB.ToString (scale.ValuesFormat);
			textStep.Text = scale.GridStep.ToString (scale.ValuesFormat);
			textMinLines.Text = scale.MinGridLines.ToString();
			checkAdjustLT.Checked = scale.AdjustLT;
			checkAdjustRB.Checked = scale.AdjustRB;
		}

		//-------------------------------------------------------------------
		// OnPaint .........................................................

		private void OnPaint (object sender, PaintEventArgs e)
		{
			Graphics
				g = e.Graphics;
			// Frames first, then labels, then the sketch and sample on top.
			groupNumbers.Draw (g);
			groupLines.Draw (g);
			groupComments.Draw (g);

			Auxi_Drawing.DrawTextToControl (g, checkNumLT, Side.E,
				spaces.HorMin/2, strsNumbers[1], this.Font, this.ForeColor);
			Auxi_Drawing.DrawTextToControl (g, checkAdjustLT, Side.E,
				spaces.HorMin/2, strsNumbers[2], this.Font, this.ForeColor);
			Auxi_Drawing.DrawTextToControl (g, checkNumInner, Side.E,
				spaces.HorMin/2, strsNumbers[3], this.Font, this.ForeColor);
			// "step" and "lines" are drawn with their west point at the panel's right edge,
			// centred on each radio button.
			Auxi_Drawing.DrawText (g, strsNumbers[4], this.Font, 0, this.ForeColor,
				new Point (panelOrigin.Right, panelOrigin.Top + radioStep.Top +
					radioStep.Height/2), TextBasis.W);
			Auxi_Drawing.DrawText (g, strsNumbers[5], this.Font, 0, this.ForeColor,
				new Point (panelOrigin.Right, panelOrigin.Top + radioMinLines.Top +
					radioMinLines.Height/2), TextBasis.W);
			Auxi_Drawing.DrawTextToControl (g, checkNumRB, Side.E,
				spaces.HorMin/2, strsNumbers[6], this.Font, this.ForeColor);
			Auxi_Drawing.DrawTextToControl (g, checkAdjustRB, Side.E,
				spaces.HorMin/2, strsNumbers[7], this.Font, this.ForeColor);
			Auxi_Drawing.DrawTextToControl (g, comboFormat, Side.E,
				spaces.HorMin/2, strsNumbers[8], this.Font, this.ForeColor);

			sketch.Draw (g);
			spottedSample.Draw (g);
		}

		//-------------------------------------------------------------------
		// OnMouseDown .....................................................

		private void OnMouseDown (object sender, MouseEventArgs mea)
		{
			// Saved for OnMouseUp's click-distance test.
			ptMouse_Down = mea.Location;

			// regular
			if (mover.Catch (mea.Location, mea.Button, true))
			{
				int iCaught = mover.CaughtObject;
				// change TextBasis and the RotationCenter
				if (mea.Button == MouseButtons.Left &&
					mover[iCaught].Source is SpottedTextSample)
				{
					// The caught node number is used as a TextBasis value; nodes numbered at or
					// beyond the enum's member count are ignored.
					int tb = mover.CaughtNode;
					if (tb < Enum.GetNames (typeof (TextBasis)).Length)
					{
						Point
							ptAnchor = sketch.Anchor;
						spottedSample.TextBasis = (TextBasis) tb;
						// The rotation centre is stored as an offset from the sketch anchor, so it
						// follows the sketch when it moves.
						scale.SetRotationCenter ((TextBasis)tb,
							mea.X - ptAnchor.X, mea.Y - ptAnchor.Y);
						if (Changed != null)
							Changed (this, new EventArgs());
						Invalidate();
					}
				}
			}

			// Cleared on every press so that OnMouseUp's assignment is always a change and
			// ContextMenuStripChanged fires to show it.
			this.ContextMenuStrip = null;
		}

		//-------------------------------------------------------------------
		// OnMouseUp .......................................................

		private void OnMouseUp (object sender, MouseEventArgs mea)
		{
			ptMouse_Up = mea.Location;
			// A right release within 3 px of the press counts as a click; longer right drags open
			// no menu over an object.
			double dDist = Auxi_Geometry.Distance (ptMouse_Down, ptMouse_Up);

			// LClick  --  Release
			if (mea.Button == MouseButtons.Left)
				mover.Release();

			// RClick
			else if (mea.Button == MouseButtons.Right)
			{
				// RClick on control
				if (mover.Release())
				{
					if (dDist <= 3)
					{
						// WasCaughtObject is read after Release, which ends the catch.
						GraphicalObject goCaught = mover[mover.WasCaughtObject].Source;

						// RC on group of lines
						if ((goCaught is ElasticGroup) &&
							((ElasticGroup) goCaught).ID == groupLines.ID)
						{
							// Only the lines group has an object menu; other caught objects get
							// none.
							ContextMenuStrip = menuOnGroupLines;
						}
					}
				}

				// RClick on empty
				else
					ContextMenuStrip = menuOnEmpty;
			}
		}

		//-------------------------------------------------------------------
		// OnMouseMove .....................................................

		private void OnMouseMove (object sender, MouseEventArgs mea)
		{
			// regular
			if (mover.Move (mea.Location))
			{
				// Called on every successful move so the elastic frame follows its elements.
				groupLines.Update();
				GraphicalObject gocaught = mover.CaughtSource;

				// move sketch => move numAnchor and sample
				if (gocaught is ScaleSketch)
				{
					// Dragging the sketch carries the sample along, keeping the stored shift.
					Point
						ptSkAnchor = sketch.Anchor,
						ptSpAnchor = new Point (ptSkAnchor.X + scale.RotCenterXshift,
						ptSkAnchor.Y + scale.RotCenterYshift);
					spottedSample.Relocate (ptSpAnchor, spottedSample.TextBasis,
						spottedSample.Angle_Degree);
				}

				// move sample by mouse => change rot.center or angle
				else if (gocaught is SpottedTextSample)
				{
					// left mouse => change rot.center
					if (mea.Button == MouseButtons.Left)
					{
						Point
							ptSkAnchor = sketch.Anchor;
						// Left drag stores the sample's new position as the rotation-centre shift.
						scale.RotCenterXshift = spottedSample.AnchorPoint.X - ptSkAnchor.X;
						scale.RotCenterYshift = spottedSample.AnchorPoint.Y - ptSkAnchor.Y;
					}
						// right mouse => change angle
					else if (mea.Button == MouseButtons.Right)
						scale.NumbersAngle_Radian = spottedSample.Angle;

					if (Changed != null)
						Changed (this, new EventArgs());
				}

				// Control-based objects move real controls, so the form repaints at once.
				if ((gocaught is ElasticGroup || gocaught is FramedControl ||
					gocaught is CommentedControl))
						Update();
				Invalidate();
			}
		}

		//-------------------------------------------------------------------
		// Operations with context menu ....................................

		/// <summary>
		/// Shows the context menu just after it was assigned to the form.
		/// </summary>
		private void OnContextMenuChanged (object sender, EventArgs e)
		{
			// Fires when OnMouseUp assigns a menu and shows it at the release point; the null set
			// in OnMouseDown is ignored here.
			if (this.ContextMenuStrip != null)
				this.ContextMenuStrip.Show (this.PointToScreen (ptMouse_Up));
		}

		//..................................................................

		private void Click_miRestoreFormDefaultView (object sender, EventArgs e)
		{
			FormBasicView();
		}

		//..................................................................

		private void FormBasicView()
		{
			// DefaultView recreates groups and sketch, so colour, sample and mover must be set up
			// again.
			DefaultView();
			sketch.Color = scale.LineColor;
			CreateSpottedSample();
			RenewMover();
			this.Invalidate();
		}

		//-------------------------------------------------------------------
		// Handling events from Controls ...................................

		private void CheckedChanged_GridCalcType (object sender, EventArgs e)
		{
			// Both radio buttons are wired here, so one switch runs this twice, once per button;
			// both runs reach the same result.
			if (radioStep.Checked)
				scale.GridOrigin = GridOrigin.ByStep;
			else scale.GridOrigin = GridOrigin.ByMinLines;

			textStep.Enabled = scale.GridOrigin == GridOrigin.ByStep;
			textMinLines.Enabled = scale.GridOrigin == GridOrigin.ByMinLines;
			if (scale.GridOrigin == GridOrigin.ByStep)
				textStep.Text = scale.GridStep.ToString (scale.ValuesFormat);
			if (Changed != null)
				Changed (this,new EventArgs());
		}

		//..................................................................

		private void Click_btnSwapValues (object sender, EventArgs e)
		{
			// Nothing changes when both ends are equal or the scale refuses the swap.
			if (scale.ValueLT == scale.ValueRB ||
				!scale.SwapEndValues())
				return;

			textLT.Text = scale.ValueLT.ToString (scale.ValuesFormat);
			textRB.Text = scale.ValueRB.ToString (scale.ValuesFormat);
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void KeyPress_textLT (object sender, KeyPressEventArgs e)
		{
			TextBox textbox = (TextBox) sender;
			// Input is committed only on Enter.
			if (e.KeyChar == '\r')
			{
				double dbl;
				if (Auxi_Convert.GetDouble (textbox.Text, "Top value",
					out dbl, true))
				{
					// Equal end values are rejected with a message.
					if (dbl != scale.ValueRB)
					{
						scale.ValueLT = dbl;
						if (Changed != null)
							Changed (this, new EventArgs());
					}
					else MessageBox.Show ("Values on two ends must be different",
						"New range", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// The box is always rewritten from the scale, so rejected input is replaced by the
				// stored value.
				textbox.Text = scale.ValueLT.ToString (scale.ValuesFormat);
			}
		}

		//..................................................................

		private void KeyPress_textRB (object sender, KeyPressEventArgs e)
		{
			TextBox textbox = (TextBox) sender;
			if (e.KeyChar == '\r')
			{
				double dbl;
				if (Auxi_Convert.GetDouble (textbox.Text, "Bottom value",
					out dbl, true))
				{
					if (dbl != scale.ValueLT)
					{
						scale.ValueRB = dbl;
						if (Changed != null)
							Changed (this, new EventArgs());
					}
					else MessageBox.Show ("Values on two ends must be different",
						"New range", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				textbox.Text = scale.ValueRB.ToString (scale.ValuesFormat);
			}
		}

		//..................................................................

		private void KeyPress_Step (object sender, KeyPressEventArgs e)
		{
			TextBox textbox = (TextBox) sender;
			if (e.KeyChar == '\r')
			{
				double dbl;
				if (Auxi_Convert.GetDouble (textbox.Text, "Step value",
					out dbl, true))
				{
					// Zero and negative steps are rejected.
					if (dbl > 0)
					{
						scale.GridStep = dbl;
						// All displayed values are refreshed after the change.
						ShowPhysParams();
						if (Changed != null)
							Changed (this, new EventArgs());
					}
					else MessageBox.Show ("Grid step must be > 0",
						"Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				textbox.Text = scale.GridStep.ToString (scale.ValuesFormat);
			}
		}

		//..................................................................

		private void KeyPress_MinLines (object sender, KeyPressEventArgs e)
		{
			TextBox textbox = (TextBox) sender;
			if (e.KeyChar == '\r')
			{
				int i;
				if (int.TryParse (textbox.Text, out i))
				{
					// Fewer than two grid lines, or unparsable text, is rejected with a message.
					if (i >= 2)
					{
						scale.MinGridLines = i;
						ShowPhysParams();
						if (Changed != null)
							Changed (this, new EventArgs());
					}
					else MessageBox.Show ("Min number of Grid lines must be >= 2",
						"Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else MessageBox.Show ("Error with number of Grid lines",
					"Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
				textbox.Text = scale.MinGridLines.ToString();
			}
		}

		//..................................................................

		private void CheckChanged_AdjustLT (object sender, EventArgs e)
		{
			// Fires on changes made from code as well as by the user, including ShowPhysParams.
			scale.AdjustLT = ((CheckBox) sender).Checked;
			ShowPhysParams();
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void CheckChanged_AdjustRB (object sender, EventArgs e)
		{
			scale.AdjustRB = ((CheckBox) sender).Checked;
			ShowPhysParams();
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void DisappearanceWarning()
		{
			// Shown when a click would hide the last visible part of the scale.
			MessageBox.Show ("You can't delete the only visible part of the scale.\r\n" +
				"To make the scale invisible, use the tuning form of the main area.",
				"An attempt to erase the scale",
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		//..................................................................

		private void MouseClick_checkMainLine (object sender, MouseEventArgs e)
		{
			// MouseClick comes after the box has toggled; if none of the other five visibility
			// boxes is checked, this one must have just been cleared, so it is checked again and
			// the scale keeps at least one visible part.
			if (checkNumLT.Checked || checkNumInner.Checked ||
				checkNumRB.Checked || checkInnerTicks.Checked ||
				checkEndTicks.Checked)
			{
				scale.ShowLine = ((CheckBox) sender).Checked;
				if (Changed != null)
					Changed (this, new EventArgs());
			}
			else
			{
				((CheckBox) sender).Checked = true;
				DisappearanceWarning();
			}
		}

		//..................................................................

		private void MouseClick_checkInnerTicks (object sender, MouseEventArgs e)
		{
			if (checkNumLT.Checked || checkNumInner.Checked || checkNumRB.Checked ||
				checkMainLine.Checked || checkEndTicks.Checked)
			{
				scale.ShowInnerTicks = ((CheckBox) sender).Checked;
				if (Changed != null)
					Changed (this, new EventArgs());
			}
			else
			{
				((CheckBox) sender).Checked = true;
				DisappearanceWarning();
			}
			// The sketch reflects tick visibility, so it is updated whether or not the change was
			// accepted.
			SetSketchTicks();
			Invalidate();
		}

		//..................................................................

		private void MouseClick_checkEndTicks (object sender, MouseEventArgs e)
		{
			if (checkNumLT.Checked || checkNumInner.Checked || checkNumRB.Checked ||
				checkMainLine.Checked || checkInnerTicks.Checked)
			{
				scale.ShowEndTicks = ((CheckBox) sender).Checked;
				if (Changed != null)
					Changed (this, new EventArgs());
			}
			else
			{
				((CheckBox) sender).Checked = true;
				DisappearanceWarning();
			}
			SetSketchTicks();
			Invalidate();
		}

		//..................................................................

		private void Click_LineClr (object sender, EventArgs e)
		{
			// The sketch takes the same colour as the scale's line.
			ColorDialog dlg = new ColorDialog();
			dlg.Color = scale.LineColor;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				scale.LineColor = dlg.Color;
				sketch.Color = dlg.Color;
				toolTip1.SetToolTip (btnLineClr, Auxi_Convert.ClrToStr(
					scale.LineColor, ColorStr.IN_ROWS));
				Invalidate();
				if (Changed != null)
					Changed (this, new EventArgs());
			}
		}

		//..................................................................

		private void Click_FlipTicks (object sender, EventArgs e)
		{
			// turn flag of side
			scale.FlipTicks();
			SetSketchTicks();
			Invalidate();
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void TextChanged_numericTicksLen (object sender, EventArgs e)
		{
			// Empty text counts as 0.
			string s = ((PositiveIntTextBox) sender).Text;
			int i = 0;
			if (!string.IsNullOrEmpty (s))
				i = Convert.ToInt32 (s);

			scale.TicksLen = i;
			// Subticks never exceed ticks: ticks 5 with subticks 8 gives subticks 5.
			scale.SubTicksLen = Math.Min (i, scale.SubTicksLen);
			SetSketchTicks();
			// Setting this text fires TextChanged_numericSubTicksLen, which applies the same
			// limit.
			posintSubTicksLen.Text = scale.SubTicksLen.ToString();
			((PositiveIntTextBox) sender).Text = scale.TicksLen.ToString();
			Invalidate();
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void TextChanged_numericSubTicksLen (object sender, EventArgs e)
		{
			string s = ((PositiveIntTextBox) sender).Text;
			int i = 0;
			if (!string.IsNullOrEmpty (s))
				i = Convert.ToInt32 (s);
			// Example: ticks 6 and typed 9 gives 6, which is then written back to the box.
			i = Math.Min (i, scale.TicksLen);
			scale.SubTicksLen = i;
			((PositiveIntTextBox) sender).Text = scale.SubTicksLen.ToString();
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void ValueChanged_numericSubIntervals (object sender, EventArgs e)
		{
			// Range 1 to 10 is enforced by the designer's Minimum and Maximum.
			int val = (int) ((NumericUpDown) sender).Value;
			scale.SubIntervals = val;
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void MouseClick_checkNumLT (object sender, MouseEventArgs e)
		{
			if (checkNumInner.Checked || checkNumRB.Checked ||
				checkMainLine.Checked || checkInnerTicks.Checked ||
				checkEndTicks.Checked)
			{
				scale.ShowNumLT = ((CheckBox) sender).Checked;
				if (Changed != null)
					Changed (this, new EventArgs());
			}
			else
			{
				((CheckBox) sender).Checked = true;
				DisappearanceWarning();
			}
		}

		//..................................................................

		private void MouseClick_checkNumInner (object sender, MouseEventArgs e)
		{
			if (checkNumLT.Checked || checkNumRB.Checked ||
				checkMainLine.Checked || checkInnerTicks.Checked ||
				checkEndTicks.Checked)
			{
				scale.ShowNumInner = ((CheckBox) sender).Checked;
				if (Changed != null)
					Changed (this, new EventArgs());
			}
			else
			{
				((CheckBox) sender).Checked = true;
				DisappearanceWarning();
			}
		}

		//..................................................................

		private void MouseClick_checkNumRB (object sender, MouseEventArgs e)
		{
			if (checkNumLT.Checked || checkNumInner.Checked ||
				checkMainLine.Checked || checkInnerTicks.Checked ||
				checkEndTicks.Checked)
			{
				scale.ShowNumRB = ((CheckBox) sender).Checked;
				if (Changed != null)
					Changed (this, new EventArgs());
			}
			else
			{
				((CheckBox) sender).Checked = true;
				DisappearanceWarning();
			}
		}

		//..................................................................

		private void SelectedIndexChanged_comboFormat (object sender, EventArgs e)
		{
			// The combo index maps straight into valueformats because ShowFormat filled the combo
			// from that array in order.
			scale.ValuesFormat = Auxi_Convert.valueformats
				[((ComboBox) sender).SelectedIndex];
			ShowPhysParams();
			if (Changed != null)
				Changed (this, new EventArgs());
		}

		//..................................................................

		private void Click_btnNumsFont (object sender, EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = scale.Font;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Only the numbers' font changes; comments keep their own fonts.
				scale.Font = dlg.Font;
				toolTip1.SetToolTip (btnNumsFont, Auxi_Convert.FontInDetails
					(scale.Font));
				if (Changed != null)
					Changed (this, new EventArgs());
			}
		}

		//..................................................................

		private void Click_btnNumsClr (object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = scale.NumbersColor;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				scale.NumbersColor = dlg.Color;
				toolTip1.SetToolTip (btnNumsClr, Auxi_Convert.ClrToStr(
					scale.NumbersColor, ColorStr.IN_ROWS));
				if (Changed != null)
					Changed (this, new EventArgs());
			}
		}

		//..................................................................

		private void Click_btnCommentClr (object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = clrComment;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				clrComment = dlg.Color;
				toolTip1.SetToolTip (btnCommentClr, Auxi_Convert.ClrToStr(
					clrComment, ColorStr.IN_ROWS));

				// The chosen colour is kept for later additions even without a selected comment;
				// Changed fires only when the colour lands on a visible one.
				if (listComments.SelectedIndices.Count > 0)
				{
					int i = listComments.SelectedIndices[0];
					scale.Comments[i].Color = clrComment;
					if (scale.Comments[i].Visible && Changed != null)
						Changed (this, new EventArgs());
				}
			}
		}

		//..................................................................

		private void Click_btnCommentFont (object sender, EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = fontComment;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				fontComment = dlg.Font;
				toolTip1.SetToolTip (btnCommentFont, Auxi_Convert.FontInDetails
					(fontComment));

				if (listComments.SelectedIndices.Count > 0)
				{
					int i = listComments.SelectedIndices[0];
					scale.Comments[i].Font = fontComment;
					// A new font changes the comment's size, so the parent's mover is rebuilt.
					MoverRenewAttempt();
					if (scale.Comments[i].Visible && Changed != null)
						Changed (this, new EventArgs());
				}
			}
		}

		//..................................................................

		private void Click_btnDeleteComment (object sender, EventArgs ea)
		{
			if (listComments.SelectedIndices.Count > 0)
			{
				int i = listComments.SelectedIndices[0];
				// Removal shifts later indices, so the list is refilled below to match.
				scale.RemoveComment (i);
			
				MoverRenewAttempt();

				if (Changed != null)
					Changed (this, new EventArgs());
				FillCommentsList();
			}
			else MessageBox.Show ("Comment to delete is not selected",
				"Delete comment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		//..................................................................

		private void ItemCheck_listTexts (object sender, ItemCheckEventArgs e)
		{
			if (bAfterInit)
			{
				// NewValue is the state about to be applied, since ItemCheck fires before the item
				// changes.
				scale.Comments[e.Index].Visible = (e.NewValue == CheckState.Checked);
				scale.DefineCover();
				MoverRenewAttempt();
				if (Changed != null)
					Changed (this, new EventArgs());
			}
		}

		//..................................................................

		private void Click_btnModifyComment (object sender, EventArgs ea)
		{
			if (listComments.SelectedIndices.Count > 0)
			{
				int i = listComments.SelectedIndices[0];
				// Trailing whitespace and line breaks are removed before the empty check.
				string strText = textNewComment.Text.TrimEnd();
				if (!string.IsNullOrEmpty (strText))
				{
					scale.Comments[i].Text = strText;
					// New text changes the comment's area, so its cover is rebuilt.
					scale.Comments[i].DefineCover();
					if (Changed != null)
						Changed (this, new EventArgs());
					FillCommentsList();
				}
				else MessageBox.Show ("The comment's text cannot be modified to an empty string.",
					"Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else MessageBox.Show ("Comment to modify is not selected",
				"Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		//..................................................................

		private void Click_AddComment (object sender, EventArgs ea)
		{
			string strText = textNewComment.Text.TrimEnd();
			if (string.IsNullOrEmpty (strText))						//>>
			{
				MessageBox.Show ("Text of the new comment is not ready",
					"Add comment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Rectangle
				rectLine = scale.LineRect;

			// Text is horizontal for a horizontal scale and turned 90 degrees for a vertical one.
			int angle = scale.LineDirection == LineDir.Hor ? 0 : 90;
			Point center = Auxi_Geometry.Middle (rectLine);
			Rectangle rectRelated = scale.RelatedRect;
			Rectangle rectFrame = scale.Frame;

			Point location;
			// Placed 10 px outside the scale frame on the side where the line centre lies relative
			// to the related rectangle; a line centre left of that rectangle puts the comment left
			// of the frame, and a centre inside it keeps the line centre.
			if (center.X <= rectRelated.Left)
				location = new Point (rectFrame.Left - 10, center.Y);
			else if (center.X >= rectRelated.Right)
				location = new Point (rectFrame.Right + 10, center.Y);
			else if (center.Y <= rectRelated.Top)
				location = new Point (center.X, rectFrame.Top - 10);
			else if (center.Y >= rectRelated.Bottom)
				location = new Point (center.X, rectFrame.Bottom + 10);
			else location = center;

			CommentToRect comment = new CommentToRect (
				scale.ParentForm, rectLine, location, strText, fontComment,
				angle, clrComment);
			scale.AddComment (comment);

			MoverRenewAttempt();

			if (Changed != null)
				Changed (this, new EventArgs());
			FillCommentsList();
		}

		//..................................................................

		private void SelectedIndexChanged_listTexts (object sender, EventArgs e)
		{
			// Selecting a row makes that comment's font, colour and text the current ones for
			// editing.
			ListView list = sender as ListView;
			if (list.SelectedIndices.Count > 0)
			{
				int i = list.SelectedIndices[0];
				CommentToRect c = scale.Comments[i];
				fontComment = c.Font;
				clrComment = c.Color;
				textNewComment.Text = c.Text;
				toolTip1.SetToolTip (btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
				toolTip1.SetToolTip (btnCommentClr, Auxi_Convert.ClrToStr(clrComment,
					ColorStr.IN_ROWS));
			}
			CommentButtonsView();
		}

		//..................................................................

		private void Click_logo (object sender, EventArgs e)
		{
			Form_AboutLibrary frm = new Form_AboutLibrary();
			frm.ShowDialog();
		}

		//..................................................................

		private void Opening_menuOnGroupLines (object sender, CancelEventArgs e)
		{
			ToolStripItemCollection items = menuOnGroupLines.Items;
			// The first six menu items map to elements 0 to 5, the same order as ctrlsGroupLines.
			for (int i = 0; i < 6; ++i)
				((ToolStripMenuItem) items[i]).Checked = groupLines.Elements[i].Visible;

			((ToolStripMenuItem) items["miShowAllElements"]).Enabled =
				groupLines.InvisibleElementsNumber > 0;
			((ToolStripMenuItem) items["miFixUnfixElements"]).Text =
				groupLines.ElementsMovable ? "Fix group's elements" :
				"Unfix group's elements";
		}

		private void Click_miMainLine (object sender, EventArgs ea)
		{
			SwitchVisibility (0);
		}

		private void Click_miInnerTicks (object sender, EventArgs ea)
		{
			SwitchVisibility (1);
		}

		private void Click_miEndTicks (object sender, EventArgs ea)
		{
			SwitchVisibility (2);
		}

		private void Click_miTicksLength (object sender, EventArgs ea)
		{
			SwitchVisibility (3);
		}

		private void Click_miSubticksLength (object sender, EventArgs ea)
		{
			SwitchVisibility (4);
		}

		private void Click_miSubintervals (object sender, EventArgs ea)
		{
			SwitchVisibility (5);
		}

		private void SwitchVisibility (int iPart)
		{
			// Hiding or showing an element changes the frame and the movable set, so the group is
			// updated and the mover rebuilt.
			groupLines.Elements[iPart].Visible = !groupLines.Elements[iPart].Visible;
			groupLines.Update();
			RenewMover();
			Invalidate();
		}

		private void Click_miShowAllElements (object sender, EventArgs e)
		{
			for (int i = 0; i < groupLines.Elements.Count; ++i)
				groupLines.Elements[i].Visible = true;
			groupLines.Update();
			RenewMover();
			Invalidate();
		}

		private void Click_miFixUnfixElements (object sender, EventArgs e)
		{
			// Toggling movability also pins the labels to their controls again.
			groupLines.ElementsMovable = !groupLines.ElementsMovable;
			groupLines.CommentsMovable = false;
			RenewMover();
		}

		private void Click_miModifyGroup (object sender, EventArgs e)
		{
			// GroupParametersChanged runs when the dialog changes the group's parameters.
			groupLines.ParametersDialog (this,
				PointToScreen (ptMouse_Up),	GroupParametersChanged);
		}

		void GroupParametersChanged (object sender, EventArgs ea)
		{
			// Each label is moved horizontally so its Location ends half its width right of its
			// control; a control ending at 380 with a 60 px label gives 410.
			for (int i = 0; i < 6; ++i)
			{
				CommentToRect comment = groupLines.Elements[i].CommentedControl.Comment;
				Point pt = comment.Location;
				int xNew = groupLines.Elements[i].CommentedControl.Control.Bounds.Right +
					Convert.ToInt32 (comment.SizeF.Width / 2);
				comment.Move (xNew - pt.X, 0);
			}
			groupLines.Update();
			RenewMover();
			Invalidate();
		}

		private void Click_miGroupLinesDefaultView (object sender, EventArgs e)
		{
			GroupLinesDefaultView();
			RenewMover();
			Invalidate();
		}

		//-------------------------------------------------------------------
		// Restoring of initial parameters in Code and using Registry ......

		private void SaveInfoToRegistry()
		{
			// The same path is built in RestoreFromRegistry.
			string strPath = Auxi_DLL_Internal.PathDefinedByExecutable();
			strPath += strAddRegKey;

			RegistryKey key = null;
			try
			{
				key = Registry.CurrentUser.CreateSubKey (strPath);
				if (key != null)
				{
					// 1 version + 3 font + 2 client size + 4 numbers rectangle + 4 comments
					// rectangle = 14 strings, the exact count RestoreFromRegistry requires.
					key.SetValue (nameSizes, new string [14] {
						version.ToString(),
						Font.Name, Font.SizeInPoints.ToString(), ((int) Font.Style).ToString(),
						ClientSize.Width.ToString(), ClientSize.Height.ToString(),
						groupNumbers.Left.ToString(), groupNumbers.Top.ToString(),
						groupNumbers.Width.ToString(), groupNumbers.Height.ToString(),
						groupComments.Left.ToString(), groupComments.Top.ToString(),
						groupComments.Width.ToString(), groupComments.Height.ToString()
					}, RegistryValueKind.MultiString);

					groupLines.IntoRegistry (key, "GroupLines");

					sketch.IntoRegistry (key, "Sk");
				}
			}
			catch { }
			finally
			{
				if (key != null)
					key.Close();
			}
		}

		//..................................................................

		private void RestoreFromRegistry()
		{
			string strPath = Auxi_DLL_Internal.PathDefinedByExecutable();
			strPath += strAddRegKey;

			RegistryKey key = null;
			try
			{
				key = Registry.CurrentUser.OpenSubKey (strPath);
				if (key != null)
				{
					string[] strs =(string[]) key.GetValue (nameSizes);
					// Saved data is used only with exactly 14 strings and a matching version
					// number.
					if (strs != null && strs.Length == 14 &&
                        Convert.ToInt32(strs[0]) == version)
					{
						// Font is restored first, before the sizes that depend on it.
						Font = Auxi_Convert.ToFont (strs, 1);
						ClientSize = Auxi_Convert.ToSize (strs, 4);
						groupNumbers.RectAround = Auxi_Convert.ToRectangle (strs, 6);
						groupComments.RectAround = Auxi_Convert.ToRectangle (strs, 10);
						// The saved group is rebuilt around the existing controls in
						// ctrlsGroupLines, which InitParams created beforehand.
						ElasticGroup newgroupLines = ElasticGroup.FromRegistry(this, key, "GroupLines", ctrlsGroupLines);
						newgroupLines.CommentsMovable = false;
						ScaleSketch newsketch = ScaleSketch.FromRegistry(key, "Sk");
						// Lines group and sketch are replaced together, or both keep their default
						// versions.
						if (newgroupLines != null && newsketch != null)
						{
							groupLines = newgroupLines;
							sketch = newsketch;
						}
					}
				}
			}
			catch { }
			finally
			{
				if (key != null)
					key.Close();
			}
		}
	} // class Form_VerScaleParams
} // namespace MoveGraphLibrary
