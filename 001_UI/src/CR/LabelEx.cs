/*
 * A Label that scrolls a list of text entries on a background thread, one after another and then
 * from the start again. StartRolling starts a worker running RollingWordsList, or replaces that
 * worker when the list content changes. The worker sets the current text, font, brush and drawing
 * rectangle in fields and moves the rectangle step by step, horizontally or vertically. It asks
 * the UI thread to repaint through Invoke, and OnPaint draws whatever those fields hold.
 * StopRollingList sets an exit flag, waits for the worker to end and blanks the label, while
 * Rolling carries the settings for one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;


namespace UI.CR
{
    /// <summary>
    /// Keeps at most one worker referenced in thrUpdate; the fields below are written by that
    /// worker and read by OnPaint on the UI thread.
    /// </summary>
    public class LabelEx : Label
    {
        /// <summary>
        /// Text that OnPaint draws; set per entry by the worker and cleared by StopRollingList.
        /// </summary>
        string rollingWords = "";

        private MoveMode moveMode;              //移动模式        
        private int moveSpeed;                  //移动速度
        /// <summary>
        /// With SleepCount 4 and sleepUnit 10, the worker sleeps three 10 ms ticks between moves,
        /// so the text advances moveSpeed pixels about every 30 ms.
        /// </summary>
        private int SleepCount = 4;             //休眠次数
        private int updateCount = 0;            //更新计数
        private Thread thrUpdate;               //播放文字线程
        private bool isExitUpdateThread = false;//是否退出更新UI线程
        private int sleepUnit = 10;             //休眠周期;
        /// <summary>
        /// Where OnPaint draws; width and height come from text measurement, and the worker steps X
        /// or Y.
        /// </summary>
        private RectangleF drawRect = new RectangleF();
        private float xPos = 0, yPos = 0;       //x,y坐标
        private SolidBrush drawBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Cleared by StartRolling just before a worker starts; set by StopRollingList to ask the
        /// worker to return, and by the worker's finally when it ends.
        /// </summary>
        private bool isExitCurrentThread = true;//是否退出现在播放线程
        private bool isStopCurrentThread = true;//是否终止现在播放线程
        /// <summary>
        /// The last list handed to a worker, kept to tell whether a new call changes anything.
        /// </summary>
        private List<Rolling> PreRollingList = new List<Rolling>();
        public LabelEx()
        {

        }

        /// <summary>
        /// 滚动车牌识别信息
        /// </summary>
        /// <param name="_rollingList"></param>
        public void StartRolling(List<Rolling> _rollingList)
        {
            // With a live worker, a null or empty list stops playback, and a list whose count or
            // JSON text differs from PreRollingList replaces it. An equal list leaves the running
            // loop alone, so repeated calls with the same content do not restart the scroll.
            if (thrUpdate != null && thrUpdate.IsAlive)
            {
                if (_rollingList == null)
                {
                    StopRollingList();
                }
                else
                {
                    if (_rollingList.Count <= 0)
                    {
                        StopRollingList();
                    }
                    else
                    {
                        if (_rollingList.Count != PreRollingList.Count || Newtonsoft.Json.JsonConvert.SerializeObject(PreRollingList) != Newtonsoft.Json.JsonConvert.SerializeObject(_rollingList))
                        {
                            StopRollingList();
                            if (_rollingList != null && _rollingList.Count > 0)
                            {
                                // Double buffering and user painting are switched on only on this
                                // restart path, not on the first start below.
                                this.DoubleBuffered = true;

                                this.SetStyle(ControlStyles.UserPaint, true);
                                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                                this.SetStyle(ControlStyles.DoubleBuffer, true);
                                PreRollingList = _rollingList;
                                isExitCurrentThread = false;
                                thrUpdate = new Thread(new ParameterizedThreadStart(RollingWordsList));
                                thrUpdate.IsBackground = true;
                                thrUpdate.Start(_rollingList);
                            }
                        }
                    }
                }
            }
            else
            {
                // No worker is running, so a new one starts without comparing lists; a null list
                // ends at once, because RollingWordsList ignores anything that is not a
                // List<Rolling>.
                PreRollingList = _rollingList;
                isExitCurrentThread = false;
                thrUpdate = new Thread(new ParameterizedThreadStart(RollingWordsList));
                thrUpdate.IsBackground = true;
                thrUpdate.Start(_rollingList);
            }
        }

        private bool isCanPaint = true;
        /// <summary>
        /// Plays every entry in order and starts again at the first after the last, until
        /// isExitCurrentThread is set or the control is disposed.
        /// </summary>
        private void RollingWordsList(object obj)
        {
            try
            {
                List<Rolling> _rollingList = obj as List<Rolling>;
                if (_rollingList != null)
                {
                    isStopCurrentThread = false;
                    while (!isExitCurrentThread)
                    {
                        for (int i = 0; i < _rollingList.Count; i++)
                        {
                            if (this.IsDisposed)
                            {
                                return;
                            }
                            rollingWords = _rollingList[i].RollingWords;
                            moveMode = _rollingList[i].RollingModel;
                            moveSpeed = _rollingList[i].RollingSpeed;
                            drawBrush = _rollingList[i].DrawBrush;
                            // While the Font is changed on the UI thread, OnPaint skips drawing
                            // unless the text is empty.
                            isCanPaint = false;
                            this.Invoke(new Action(() => { this.Font = _rollingList[i].RollingFont; }));
                            isCanPaint = true;

                            // Restarts the tick countdown and sizes drawRect from the new text and
                            // font, measured as a single line.
                            updateCount = SleepCount;
                            drawRect.X = 0;
                            drawRect.Y = 0;
                            SizeF s = GetSizeF();
                            drawRect.Width = s.Width;
                            drawRect.Height = s.Height;

                            // Horizontal modes start the text fully outside the edge it enters
                            // from; RightToLeft with Width 300 puts x at 300.
                            if (moveMode == MoveMode.RightToLeft)
                            {
                                //控件从最右边显示
                                xPos = this.Width;
                            }
                            else if (moveMode == MoveMode.LeftToRight)
                            {
                                //反转字符
                                rollingWords = Reverse(rollingWords);
                                //控件从最左边显示
                                xPos = -drawRect.Width;
                            }
                            else if (moveMode == MoveMode.BottomToTop)
                            {
                                // Vertical modes wrap the text to the control width, so the
                                // rectangle spans that width and GetHeight gives its height;
                                // drawRect.X stays 0.
                                drawRect.Width = this.Width;
                                drawRect.Height = GetHeight();
                                yPos = this.Height;
                            }
                            else
                            {
                                // Any other mode moves downward, starting just above the top edge.
                                drawRect.Width = this.Width;
                                drawRect.Height = GetHeight();
                                yPos = -drawRect.Height;
                            }

                            while (!isExitCurrentThread)
                            {
                                if (this.IsDisposed)
                                {
                                    return;
                                }
                                // Three of every four passes only sleep; the fourth moves the text
                                // and requests a repaint.
                                updateCount--;
                                if (updateCount > 0)
                                {
                                    Thread.Sleep(sleepUnit);
                                }
                                else
                                {
                                    updateCount = SleepCount;
                                    bool isCanStop = false;
                                    if (moveMode == MoveMode.RightToLeft)
                                    {
                                        xPos -= moveSpeed;
                                        // The pass ends when the text's right edge has passed the
                                        // control's left edge: with Width 300, text width 100 and
                                        // speed 2, x runs 300, 298 and so on, and ends after 201
                                        // moves, about 6 s.
                                        if (xPos < -drawRect.Width)
                                        {
                                            xPos = this.Width;
                                            isCanStop = true;
                                        }
                                        drawRect.X = xPos;
                                    }
                                    else if (moveMode == MoveMode.LeftToRight)
                                    {
                                        xPos += moveSpeed;
                                        // The pass ends once the text has moved past the right
                                        // edge of the control.
                                        if (xPos > this.Width)
                                        {
                                            xPos = -drawRect.Width;
                                            isCanStop = true;
                                        }
                                        drawRect.X = xPos;
                                    }
                                    else if (moveMode == MoveMode.BottomToTop)
                                    {
                                        yPos -= moveSpeed;
                                        // An upward pass ends once the whole rectangle has left
                                        // the top.
                                        if (yPos < -drawRect.Height)
                                        {
                                            yPos = this.Height;
                                            isCanStop = true;
                                        }
                                        drawRect.Y = yPos;
                                    }
                                    else
                                    {
                                        yPos += moveSpeed;
                                        if (yPos > this.Height)
                                        {
                                            yPos = -drawRect.Height;
                                            isCanStop = true;
                                        }
                                        drawRect.Y = yPos;
                                    }
                                    // Invoke blocks until the UI thread runs it; StopRollingList,
                                    // when waiting on the UI thread for this thread, keeps
                                    // processing messages so this call can complete.
                                    this.Invoke(new EventHandler((a, b) =>
                                    {
                                        this.Invalidate();
                                    }));

                                    // The position has already been reset for another pass, but
                                    // breaking here moves on to the next entry instead.
                                    if (isCanStop)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (isExitCurrentThread)
                            {
                                return;
                            }
                            // Pause between entries; the exit flag is not checked during it, so
                            // StopRollingList may wait up to about two seconds.
                            Thread.Sleep(2000);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the worker; its message and stack trace are passed to
                // CR.ErrorLog.
                CR.ErrorLog("RollingWordsList:" + ex.Message + "\r\n" + ex.StackTrace, "Log_");
            }
            finally
            {
                // Resets the flags on every exit path, so a later StartRolling finds no playback
                // in progress and painting is enabled again.
                isCanPaint = true;
                isExitCurrentThread = true;
                isStopCurrentThread = true;
            }
        }

        /// <summary>
        /// 停止滚动车牌识别结果线程
        /// </summary>
        public void StopRollingList()
        {
            // The worker returns at its next flag check; this method polls every 10 ms until the
            // thread ends, and calls DoEvents only on the control's own thread, the queue that the
            // worker's Invoke calls wait on.
            isExitCurrentThread = true;
            while (thrUpdate != null && thrUpdate.IsAlive)
            {
                if (!this.InvokeRequired)
                {
                    Application.DoEvents();
                }
                Thread.Sleep(sleepUnit);
            }
            // Clears the text and repaints, so the label shows nothing once stopped.
            if (!string.IsNullOrEmpty(rollingWords))
            {
                rollingWords = "";
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the current text in drawRect with the entry's brush; while the font is being
            // swapped, isCanPaint is false and only an empty string is drawn.
            if (isCanPaint || (rollingWords != null && rollingWords.Length <= 0))
            {
                e.Graphics.DrawString(rollingWords, this.Font, drawBrush, drawRect);
            }
            base.OnPaint(e);
        }


        private SizeF GetSizeF()
        {
            // Measures the text as one unwrapped line in the current font.
            Graphics g = this.CreateGraphics();
            SizeF size = g.MeasureString(rollingWords, this.Font);
            return size;
        }

        private float GetHeight()
        {
            Graphics g = this.CreateGraphics();
            SizeF fSize = new SizeF((float)this.Width, Single.MaxValue);
            int nFitChars, nLinesFilled;
            float drawHeigh = 0;
            // Measures with unlimited height inside the control width to count wrapped lines; the
            // result adds one extra line, so 3 lines at a font height of 20 give 80.
            g.MeasureString(rollingWords, this.Font, fSize, StringFormat.GenericTypographic, out nFitChars, out nLinesFilled);
            float height = this.Font.GetHeight(g);
            drawHeigh = (nLinesFilled + 1) * height;
            return drawHeigh;
        }

        public string Reverse(string srcStr)
        {
            // Reverses character by character, so "abc" becomes "cba"; RollingWordsList applies it
            // to LeftToRight entries.
            char[] chars = srcStr.ToCharArray();
            string reverseStr = string.Empty;
            for (int i = chars.Length - 1; i > -1; i--)
            {
                reverseStr += chars[i];
            }
            return reverseStr;
        }
    }

    /// <summary>
    /// One entry for LabelEx: the text, brush, font, speed in pixels per move and direction that
    /// RollingWordsList reads before scrolling it.
    /// </summary>
    public class Rolling
    {
        /// <summary>
        /// 轮播的内容显示
        /// </summary>
        public string RollingWords
        {
            set;
            get;
        }
        /// <summary>
        /// 画笔坐标及内容
        /// </summary>
        public SolidBrush DrawBrush
        {
            set;
            get;
        }
        /// <summary>
        /// 滚动速度
        /// </summary>
        public int RollingSpeed
        {
            set;
            get;
        }
        /// <summary>
        /// 字体
        /// </summary>
        public Font RollingFont
        {
            set;
            get;
        }
        /// <summary>
        /// 滚动模式
        /// </summary>
        public MoveMode RollingModel
        {
            set;
            get;
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime
        {
            set;
            get;
        }
    }
}
