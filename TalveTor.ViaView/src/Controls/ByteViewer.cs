/*
 * Shows a byte array either as text in a read-only memo editor or as a hex dump painted directly
 * onto the panel, and DisplayMode switches between the two. Assigning Data runs InitData, which
 * works out the number of 16-byte lines and the scroll-bar range. Scrolling or the mouse wheel
 * then moves startLine and repaints. In hex mode OnPaint draws a header and then, for each visible
 * line, an address, the hex bytes and a character column at fixed pixel positions on a 21-pixel
 * row pitch. Tooltips come from one of two ByteViewerToolTip objects, chosen by the mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Text;
using System.Globalization;

namespace TalveTor.ViaView.Controls
{
    public class ByteViewer : XtraPanel, IToolTipControlClient
    {
        /// <summary>
        /// Read from SystemInformation in the constructor, so they follow the current system
        /// metrics rather than a fixed width.
        /// </summary>
        private int SCROLLBAR_HEIGHT;
        private int SCROLLBAR_WIDTH;
        /// <summary>
        /// Shared bold font for the hex header labels, created once in the static constructor.
        /// </summary>
        private static readonly Font HEADER_FONT;

        private ByteViewerMode displayMode;
        private byte[] data;
        /// <summary>
        /// Bytes per dump line; the address, the line-buffer slicing and the extra gap in the hex
        /// text all depend on it.
        /// </summary>
        private int columnCount;
        /// <summary>
        /// Number of visible dump rows; OnLayout recalculates it from the client height.
        /// </summary>
        private int rowCount;
        /// <summary>
        /// Index of the first line drawn; the scroll bar's Value is copied into it.
        /// </summary>
        private int startLine;
        /// <summary>
        /// Lines actually painted, which is at most rowCount and fewer when the data runs out.
        /// </summary>
        private int displayLinesCount;
        /// <summary>
        /// Total dump lines for the current data, rounded up to whole lines.
        /// </summary>
        private int linesCount;
        private MemoEdit editControl;
        private DevExpress.XtraEditors.VScrollBar scrollBarControl;
        /// <summary>
        /// Base added to every printed address; InitData resets it to zero.
        /// </summary>
        private long offset;

        public ByteViewer()
        {
            
            // These values are system dependent.
            SCROLLBAR_HEIGHT = SystemInformation.HorizontalScrollBarHeight;
            SCROLLBAR_WIDTH = SystemInformation.VerticalScrollBarWidth;

            displayMode = ByteViewerMode.Text;
            data = new byte[0];
            columnCount = 16;
            // Initial row count, used to size the panel until the first layout pass replaces it.
            rowCount = 25;
            startLine = 0;
            
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);

            LookAndFeel.SetFlatStyle();

            // The 599-pixel width spans the address column (x 2 to 75), the two hex header blocks
            // (77 to 464) and the text column (466 to 594). The height gives 21 pixels per row
            // plus 10, so 25 rows give 535.
            this.Size = new Size(599 + SCROLLBAR_WIDTH + 2 + 3, 10 + rowCount * 21);

            scrollBar = new DevExpress.XtraEditors.VScrollBar();
            scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
            scrollBar.TabStop = true;
            scrollBar.TabIndex = 0;
            scrollBar.Dock = DockStyle.Right;
            // Hidden because the default mode is Text, which uses the memo editor and its own
            // scroll bar.
            scrollBar.Visible = false;

            edit = new MemoEdit();
            edit.AutoSize = false;
            edit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            edit.Dock = DockStyle.Fill;
            edit.Margin = Padding.Empty;
            // Text mode shows Lines in this read-only editor, which fills the panel.
            edit.Properties.WordWrap = true;
            edit.Properties.ScrollBars = ScrollBars.Vertical;
            edit.Properties.ReadOnly = true;
            edit.Properties.AcceptsReturn = true;
            edit.Properties.AcceptsTab = true;
            edit.Font = new Font("Courier New", 9.25F);
            edit.Visible = true;

            this.Controls.Add(edit); 
            this.Controls.Add(scrollBar);

            base.BackColor = SystemColors.Window;

            //необходимо добавить после всех контроллов
            ToolTipController.DefaultController.AddClientControl(this);

            // The text-mode tooltip is built with the editor and the hex-mode one without it.
            TextToolTip = new ByteViewerToolTip(edit);
            HexToolTip = new ByteViewerToolTip();
        }

        /// <summary>
        /// Reports the flag of whichever tooltip object the current mode uses.
        /// </summary>
        public bool ShowToolTips
        {
            get
            {
                if (DisplayMode == ByteViewerMode.Text)
                    return TextToolTip.ShowToolTips;
                else
                    return HexToolTip.ShowToolTips;
            }
        }

        public ByteViewerToolTip TextToolTip { get; private set; }

        public ByteViewerToolTip HexToolTip { get; private set; }


        /// <summary>
        /// Сбрасывает к состоянию перед первой обработкой
        /// </summary>
        public void Reset()
        {
            // Clearing Data also runs InitData, so the offset and scroll position go back to zero.
            Lines = new string[0];
            Data = new byte[0];
        }

        protected void InitData()
        {
            Offset = 0L;
            // Ceiling division gives the line count: 35 bytes at 16 columns give (35 + 15) / 16 =
            // 3 lines, and an empty array gives 0.
            linesCount = (Data.Length + columnCount - 1) / columnCount;
            startLine = 0;
            scrollBar.Value = 0;

            // With more lines than rows, the scroll range covers every line. For 100 lines and 25
            // rows, Maximum is 99 and LargeChange is 25.
            if (linesCount > rowCount)
            {
                displayLinesCount = rowCount;
                scrollBar.LargeChange = rowCount;
                scrollBar.Maximum = linesCount - 1;
            }
            else
            {
                displayLinesCount = linesCount;
                scrollBar.LargeChange = rowCount;
                scrollBar.Maximum = rowCount;
            }

            // Queues a repaint so the hex view picks up the new data and position.
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Takes 31 pixels off the client height for the header and margins, then counts
            // 21-pixel rows: a height of 535 gives (535 - 31) / 21 = 24.
            int newRowCount = (this.ClientSize.Height - 21 - 10) / 21;
            if (newRowCount >= 0 && newRowCount != rowCount)
            {
                rowCount = newRowCount;
            }
            else
            {
                // An unchanged or negative row count ends the layout pass here, so the size and
                // displayLinesCount are left as they are.
                return;
            }

            // Only an undocked viewer resizes itself to fit whole rows; a docked one keeps the
            // size its parent gives it.
            if (Dock == DockStyle.None)
            {
                this.Size = new Size(599 + SCROLLBAR_WIDTH + 2 + 3, 10 + rowCount * 21);
            }
            // Limits the painted lines to those left after startLine: with 30 lines, startLine 20
            // and 25 rows, 10 lines are drawn.
            displayLinesCount = startLine + rowCount < linesCount ? rowCount : linesCount - startLine;
        }

        protected override void OnMouseWheelCore(MouseEventArgs e)
        {
            base.OnMouseWheelCore(e);
            // Each wheel notch moves one line. Scrolling down stops at Maximum - LargeChange + 1
            // (75 for 100 lines and 25 rows), so the last page stays full; scrolling up stops at
            // Minimum. The change in Value raises ValueChanged, which moves startLine.
            scrollBar.Value = e.Delta < 0 ? Math.Min(scrollBar.Value + 1, scrollBar.Maximum - scrollBar.LargeChange + 1) : Math.Max(scrollBar.Value - 1, scrollBar.Minimum);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            switch (DisplayMode)
            {
                case ByteViewerMode.Hex:
                    DrawHeader(e.Graphics);
                    DrawLines(e.Graphics, startLine, displayLinesCount, Offset);
                    break;

                case ByteViewerMode.Text:
                    // In text mode the panel paints nothing itself and only asks the editor to
                    // redraw.
                    edit.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Row-major index of a cell within a block of lines that are columnCount wide.
        /// </summary>
        private int CellToIndex(int column, int row)
        {
            return row * columnCount + column;
        }

        /// <summary>
        /// Copies the bytes of the visible line number 'line', counted from startLine. When a full
        /// line would run past the end of Data, the buffer is cut to the remainder: 35 bytes at 16
        /// columns leave 3 bytes for the third line.
        /// </summary>
        private byte[] ComposeLineBuffer(int startLine, int line)
        {
            byte[] lineBuffer;
            int firstIndex = startLine * columnCount;
            if (firstIndex + (line + 1) * columnCount > Data.Length)
            {
                lineBuffer = new byte[Data.Length % columnCount];
            }
            else
            {
                lineBuffer = new byte[columnCount];
            }

            for (int i = 0; i < lineBuffer.Length; i++)
            {
                lineBuffer[i] = Data[firstIndex + CellToIndex(i, line)];
            }

            return lineBuffer;
        }

        /// <summary>
        /// Decides by Unicode category whether DrawDump shows the character itself or a dot.
        /// </summary>
        private bool CharIsPrintable(char c)
        {
            UnicodeCategory u = Char.GetUnicodeCategory(c);
            return !(u == UnicodeCategory.Control
                      && u != UnicodeCategory.Format
                      && u != UnicodeCategory.LineSeparator
                      && u != UnicodeCategory.ParagraphSeparator)
                      || u == UnicodeCategory.OtherNotAssigned;
        }

        /// <summary>
        /// Fills the dump area below the header with a light background, one 21-pixel band per row.
        /// </summary>
        private void DrawClient(Graphics g)
        {
            using (Brush backBrush = new SolidBrush(SystemColors.ControlLightLight))
            {
                g.FillRectangle(backBrush, new Rectangle(77, 5, 522, rowCount * 21));
            }
        }

        private void DrawHeader(Graphics g)
        {
            using (Brush backBrush = new SolidBrush(SystemColors.ControlDark))
            {
                using (Brush foreBrush = new SolidBrush(Color.White))
                {
                    int labelPositionY = 5;

                    //v-Offset:
                    g.FillRectangle(backBrush,
                        new Rectangle(
                              2      //x
                            , 2      //y
                            , 73     //width
                            , 23     //height
                            ));

                    // Left header block, above the address column.
                    g.DrawString("v-Offset:", HEADER_FONT, foreBrush, 4f, labelPositionY);

                    // The hex header is split into two dark blocks, one above each group of eight
                    // columns, with a 2-pixel gap between them.
                    int dx = 188;
                    g.FillRectangle(backBrush,
                        new Rectangle(
                              77      //x
                            , 2       //y
                            , dx      //width
                            , 23      //height
                            ));


                    g.FillRectangle(backBrush,
                        new Rectangle(
                              267      //x
                            , 2       //y
                            , 197     //width
                            , 23      //height
                            ));


                    // Column labels 0 to F, 23 pixels apart. From the ninth label on, the start
                    // moves from 81 to 88 to match the extra space DrawHex inserts between the two
                    // halves.
                    for (int i = 0; i < 16; i++)
                    {
                        int fix = 0;

                        if (i < 8)
                        {
                            fix = 81;
                        }
                        else
                        {
                            fix = 88;
                        }

                        g.DrawString(i.ToString("X", CultureInfo.InvariantCulture), HEADER_FONT, foreBrush, (float)fix + 23 * i, labelPositionY);
                    }

                    //текст
                    g.FillRectangle(backBrush,
                        new Rectangle(
                              466     //x
                            , 2       //y
                            , 128     //width
                            , 23      //height
                            ));

                    // Header block above the character column, which DrawDump fills.
                    g.DrawString("ANSI / OEM Text", HEADER_FONT, foreBrush, 468f, labelPositionY);
                }
            }
        }

        private void DrawAddress(Graphics g, int startLine, int line, long offset = 0)
        {
            // Address of the line's first byte in hex: startLine 3, line 2, 16 columns and offset 0
            // give 00000050.
            string address = ((startLine + line) * columnCount + offset).ToString("X8", CultureInfo.InvariantCulture);
            // The brush is disposed in finally, so it is released even if drawing throws.
            Brush textBrush = new SolidBrush(edit.ForeColor);
            try
            {
                // Row baseline: the header takes the first 28 pixels and each line adds 21.
                g.DrawString(address, edit.Font, textBrush, 2f, 28f + line * 21);
            }
            finally
            {
                if (textBrush != null) textBrush.Dispose();
            }
        }

        private void DrawHex(Graphics g, byte[] lineBuffer, int line)
        {
            StringBuilder sBuilder = new StringBuilder(lineBuffer.Length * 3 + 1);
            for (int i = 0; i < lineBuffer.Length; i++)
            {
                sBuilder.Append(lineBuffer[i].ToString("X2", CultureInfo.InvariantCulture));
                sBuilder.Append(" ");
                // Adds a second space after the middle byte (index 7 for 16 columns) to split the
                // line into two groups, which matches the header's shift.
                if (i == columnCount / 2 - 1)
                {
                    sBuilder.Append(" ");
                }
            }

            using (Brush textBrush = new SolidBrush(edit.ForeColor))
            {
                g.DrawString(sBuilder.ToString(), edit.Font, textBrush, 79f, 28f + line * 21);
            }
        }

        private void DrawDump(Graphics g, byte[] lineBuffer, int line)
        {
            char c;
            StringBuilder sbDump = new StringBuilder(lineBuffer.Length);
            for (int i = 0; i < lineBuffer.Length; i++)
            {
                // Maps each byte to the char with the same code (0 to 255), so the column shows
                // single-byte characters without a code page.
                c = Convert.ToChar(lineBuffer[i]);
                if (CharIsPrintable(c))
                {
                    sbDump.Append(c);
                }
                else
                {
                    // Characters judged non-printable are shown as a dot so each byte keeps one
                    // column.
                    sbDump.Append('.');
                }
            }

            using (Brush textBrush = new SolidBrush(edit.ForeColor))
            {
                g.DrawString(sbDump.ToString(), edit.Font, textBrush, 466f, 28f + line * 21);
            }
        }

        private void DrawLines(Graphics g, int startLine, int linesCount, long offset = 0)
        {
            // Draws each line's address, hex and characters in turn, all on the same row baseline.
            for (int line = 0; line < linesCount; line++)
            {
                byte[] lineBuffer = ComposeLineBuffer(startLine, line);
                DrawAddress(g, startLine, line, offset);
                DrawHex(g, lineBuffer, line);
                DrawDump(g, lineBuffer, line);
                //Если длина последней снимаемой линии меньше длины линии нет смысла рисовать дальше
                if (lineBuffer.Length < columnCount)
                {
                    return;
                }
            }
        }

        protected void scrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The scroll value is taken directly as the first visible line index.
            startLine = scrollBar.Value;
            Invalidate();
        }

        /// <summary>
        /// Asked by the DevExpress tooltip controller this panel registered with. The point is
        /// ignored, so the same tip applies anywhere on the control, and returning null shows no
        /// tooltip.
        /// </summary>
        public ToolTipControlInfo GetObjectInfo(Point point)
        {
            ByteViewerToolTip toolTip;

            if (DisplayMode == ByteViewerMode.Text)
                toolTip = TextToolTip;
            else
                toolTip = HexToolTip;

            // A tip is built only when the active tooltip is enabled and has text; its title,
            // icon, HTML flag and SuperTip are copied into it.
            if (toolTip.ShowToolTips && !String.IsNullOrEmpty(toolTip.ToolTip))
            {
                ToolTipControlInfo info = new ToolTipControlInfo(this, toolTip.ToolTip, toolTip.ToolTipTitle, toolTip.ToolTipIconType);
                info.AllowHtmlText = toolTip.AllowHtmlTextInToolTip;
                info.SuperTip = toolTip.SuperTip;
                return info;
            }
            else
                return null;
        }


        private MemoEdit edit
        {
            get { return editControl; }
            set { editControl = value; }
        }

        private DevExpress.XtraEditors.VScrollBar scrollBar
        {
            get { return scrollBarControl; }
            set { scrollBarControl = value; }
        }

        /// <summary>
        /// Returns the editor in text mode and the panel itself in hex mode, based on whether the
        /// editor is visible.
        /// </summary>
        public Control ActiveControl
        {
            get { return edit.Visible ? (Control)edit : this; }
        }

        public ByteViewerMode DisplayMode
        {
            get
            {
                return displayMode;
            }

            set
            {
                displayMode = value;
                // Only one view is visible at a time: the editor in Text mode, or the painted dump
                // with its scroll bar in Hex mode.
                edit.Visible = displayMode == ByteViewerMode.Text;
                scrollBar.Visible = displayMode == ByteViewerMode.Hex;
            }
        }

        public string[] Lines
        {
            get
            {
                // Lines goes straight to the editor, so it affects only the text view and is
                // independent of Data.
                return edit.Lines;
            }
            set
            {
                edit.Lines = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return data;
            }

            set
            {
                // A null value becomes an empty array so the length arithmetic in InitData always
                // works. Because InitData sets Offset to 0, a nonzero Offset must be assigned
                // after Data.
                data = value == null ? new byte[0] : value;
                InitData();
            }
        }

        public long Offset
        {
            // Added to every address drawn, so the dump can show positions within a larger stream.
            get { return offset; }
            set { offset = value; }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Copies the color to the editor so both views share the same background.
                edit.BackColor = value;
            }
        }

        #region Static members

        static ByteViewer()
        {
            // Slightly larger than the 9.25-point body font and bold, so header labels stand out
            // from the dump text.
            HEADER_FONT = new Font("Courier New", 9.75F, FontStyle.Bold);
        }

        #endregion
    }
}
