/*
 * A Windows Forms control that plays a sequence of bitmaps as an animation. Frames come from a
 * byte stream of length-prefixed encoded images, read from a file through fileName or passed in
 * through setData. Each image is decoded, copied into a Bitmap and kept in a list. A timer
 * advances the current frame index and invalidates the control, and OnPaint draws the frame at
 * that index. Loading frames stops playback and resets the index to zero; play sets the frame rate
 * and whether the animation loops.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IXRIRIO.AnimateControl
{
    public class CAnimateControl : System.Windows.Forms.Control
    {
        private ArrayList m_Bitmaps = new ArrayList();
        private string m_strFilename;
        private Timer m_ctrlVideoTimer = new Timer();
        private int m_nCurrentPicNr;
        private bool m_bLoop;

        public CAnimateControl()
        {
            // User painting with double buffering avoids flicker when a frame is redrawn on every
            // timer tick.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Selectable, false);

            this.TabStop = false;

            m_ctrlVideoTimer.Enabled = false;
            m_ctrlVideoTimer.Tick += new EventHandler(m_ctrlVideoTimer_Tick);
            // The 30 ms default only holds until play sets an interval from the frame rate.
            m_ctrlVideoTimer.Interval = 30;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopping before disposing keeps a pending Tick from running against the released
                // timer.
                m_ctrlVideoTimer.Stop();
                m_ctrlVideoTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        // This method paints the image.
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            if (m_Bitmaps.Count == 0)
            {
                // No file loaded: draw a red X inside a blue frame
                graphics.DrawLine(Pens.Red, 0, 0, this.Width - 1, this.Height - 1);
                graphics.DrawLine(Pens.Red, this.Width - 1, 0, 0, this.Height - 1);
                graphics.DrawRectangle(Pens.Blue, 0, 0, this.Width - 1, this.Height - 1);
                return;
            }

            // The frame is drawn at the top-left corner without scaling, so the index must stay
            // below the frame count.
            graphics.DrawImage((Image)m_Bitmaps[m_nCurrentPicNr], 0, 0);
            return;
        }

        // This property gets or sets the image file.
        [Browsable(false)]
        public string fileName
        {
            get { return m_strFilename; }
            set
            {
                m_strFilename = value;
                // A null name only empties the frame list and reads no file.
                if (m_strFilename == null)
                {
                    m_Bitmaps.Clear();
                    return;
                }
                this.openFile(m_strFilename);
            }
        }

        /// <summary>
        /// The data holds repeated records, each a 4-byte Int32 length followed by that many bytes
        /// of one encoded image. For example, 4 + 100 + 4 + 80 bytes yield two frames, and the loop
        /// ends once no byte is left.
        /// </summary>
        public void setData(byte[] a_Data)
        {
            stop();
            clearBitmaps();

            MemoryStream memStream = new MemoryStream(a_Data);

            BinaryReader binReader = new BinaryReader(memStream);

            while (memStream.Position <= (memStream.Length - 1))
            {
                int length = binReader.ReadInt32();
                byte[] buffer = binReader.ReadBytes(length);

                MemoryStream memStream2 = new MemoryStream(buffer);
                Image source2 = Image.FromStream(memStream2);
                // Copying into a new Bitmap lets the decoded image and its stream be closed at
                // once. SetResolution keeps the source DPI, which DrawImage uses to size the
                // frame.
                Bitmap image = new Bitmap(source2);
                image.SetResolution(source2.HorizontalResolution, source2.VerticalResolution);
                source2.Dispose();
                m_Bitmaps.Add(image);
                memStream2.Close();
            }

            binReader.Close();
            memStream.Close();

            m_nCurrentPicNr = 0;

            this.Refresh();
        }

        /// <summary>
        /// Each frame is disposed before the list is emptied, so its GDI+ resources are released.
        /// </summary>
        private void clearBitmaps()
        {
            foreach (Image image in m_Bitmaps)
            {
                image.Dispose();
            }
            m_Bitmaps.Clear();
            m_nCurrentPicNr = 0;
        }

        // Opens a file and loads the Image objects it holds.
        private void openFile(string a_strFilename)
        {
            stop();
            clearBitmaps();

            // The file uses the same record layout as setData.
            FileStream fileStream = File.OpenRead(a_strFilename);
            try
            {

            BinaryReader binReader = new BinaryReader(fileStream);

            while (fileStream.Position <= (fileStream.Length - 1))
            {
                int length = binReader.ReadInt32();
                byte[] buffer = binReader.ReadBytes(length);

                MemoryStream memStream = new MemoryStream(buffer);
                Image source = Image.FromStream(memStream);
                Bitmap image = new Bitmap(source);
                image.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                source.Dispose();
                m_Bitmaps.Add(image);
                memStream.Close();
            }

            binReader.Close();
            }
            finally
            {
            fileStream.Close();
            }

            m_nCurrentPicNr = 0;

            this.Refresh();
        }

        public void play(bool a_bLoop, int a_fps)
        {
            // The interval is 1000 / fps, so 25 fps gives 40 ms. An fps of 0 throws a
            // DivideByZeroException.
            m_ctrlVideoTimer.Interval = 1000 / a_fps;
            m_ctrlVideoTimer.Enabled = true;
            m_bLoop = a_bLoop;
        }

        public void stop()
        {
            m_ctrlVideoTimer.Enabled = false;
        }

        public void reset()
        {
            // Only the index is reset; the control repaints at the next tick or paint.
            m_nCurrentPicNr = 0;
        }

        private void m_ctrlVideoTimer_Tick(object sender, System.EventArgs e)
        {
            // With 3 frames, index 2 becomes 3. Looping wraps it to 0; otherwise it falls back to
            // 2 and the timer stops on the last frame.
            m_nCurrentPicNr++;

            if (m_nCurrentPicNr >= m_Bitmaps.Count)
            {
                if (m_bLoop)
                {
                    m_nCurrentPicNr = 0;
                }
                else
                {
                    m_nCurrentPicNr--;
                    m_ctrlVideoTimer.Enabled = false;
                }
            }
            Invalidate(false);
        }
    }

}
