/*
 * Reads a camera's clock settings and two video subtitle slots through MyClass, shows them in the
 * form's controls, and on Save writes the edited values back. Slot 0 holds the time subtitle and
 * slot 1 holds the free-text subtitle. The three static structs are filled by Load and then edited
 * in place by Save and the sync button, so any field the form does not show is sent back exactly
 * as it was queried. m_nCamId must be set before the form loads, because every query and set call
 * uses it.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UI.CR;
using MaterialSkin.Controls;

namespace UI.Video.ZNYKTY14
{
    public partial class OsdConfig : MaterialSkin.Controls.MaterialForm
    {
        /// <summary>
        /// Backing field for m_nCamId, which is passed as the camera handle to each MyClass call.
        /// </summary>
        private int nCamId;
        internal int m_nCamId
        {
            get
            {
                return nCamId;
            }
            set
            {
                nCamId = value;
            }
        }
        /// <summary>
        /// A list position is used directly as the stored format byte: SelectedIndex is read from
        /// and written to ucDayFmt and ucTimeFmt with no mapping.
        /// </summary>
        private string[] strDateFormat = { "年-月-日", "月-日-年", "日-月-年" };
        private string[] strTimeFormat = { "24小时制", "12小时制" };

        /// <summary>
        /// These are static, so every OsdConfig instance shares them, and values from an earlier
        /// dialog stay in place until the next query overwrites them.
        /// </summary>
        private static MyClass.T_DCTimeSetup m_tDCTimeSetup;
        private static MyClass.T_Subtitle m_tSubtitleTime;
        private static MyClass.T_Subtitle m_tSubtitleContent;

        public OsdConfig()
        {
            InitializeComponent();
        }

        private void OsdConfig_Load(object sender, EventArgs e)
        {
            int nRet = -1;

            // 初始化格式时间
            for (int i = 0; i < strDateFormat.Length; i++)
            {
                comboBoxDateFormat.Items.Add(strDateFormat[i]);
            }
            // Index 0 is selected first so both combos have a value even if a query below fails
            // and Load returns early. Setting it also raises SelectedIndexChanged, which builds
            // the picker format.
            comboBoxDateFormat.SelectedIndex = 0;

            for (int i = 0; i < strTimeFormat.Length; i++)
            {
                comboBoxTimeFormat.Items.Add(strTimeFormat[i]);
            }
            comboBoxTimeFormat.SelectedIndex = 0;

            // On any nonzero return Load stops, so the remaining controls keep their designer
            // defaults.
            nRet = MyClass.Net_QueryTimeSetup(m_nCamId, ref m_tDCTimeSetup);
            if (nRet != 0)
            {
                MessageBox.Show("查询相机时间失败!", "提示");
                return;
            }
            // 字幕1时间戳
            m_tSubtitleTime.ucIndex = 0;
            // The query reads ucIndex to choose the slot, so it is set just before the call.
            nRet = MyClass.Net_QueryVideoSubtitleSetup(m_nCamId, ref m_tSubtitleTime);
            if (nRet != 0)
            {
                MessageBox.Show("查询时间字幕信息失败!", "提示");
                return;
            }
            // 字幕2内容
            m_tSubtitleContent.ucIndex = 1;
            nRet = MyClass.Net_QueryVideoSubtitleSetup(m_nCamId, ref m_tSubtitleContent);
            if (nRet != 0)
            {
                MessageBox.Show("查询时间字幕信息失败!", "提示");
                return;
            }
            // A camera value outside the item range (0–2 for date, 0–1 for time) makes this
            // assignment throw. A valid value also fires SelectedIndexChanged, and the lines below
            // then rebuild the same format again.
            comboBoxDateFormat.SelectedIndex = m_tDCTimeSetup.ucDayFmt;
            comboBoxTimeFormat.SelectedIndex = m_tDCTimeSetup.ucTimeFmt;

            dateTimePickerTime.Format = DateTimePickerFormat.Custom;
            dateTimePickerTime.CustomFormat = "";

            // The date part comes first and the clock part is appended. For example, D_M_Y with
            // the 12-hour format gives "dd-MM-yyyy tt hh:mm:ss", where tt is the AM/PM marker.
            if (m_tDCTimeSetup.ucDayFmt == (byte)DAY_FORMAT_E.DAY_FORMAT_Y_M_D)
            {
                dateTimePickerTime.CustomFormat += "yyyy-MM-dd tt ";
            }
            else if (m_tDCTimeSetup.ucDayFmt == (byte)DAY_FORMAT_E.DAY_FORMAT_M_D_Y)
            {
                dateTimePickerTime.CustomFormat += "MM-dd-yyyy tt ";
            }
            else if (m_tDCTimeSetup.ucDayFmt == (byte)DAY_FORMAT_E.DAY_FORMAT_D_M_Y)
            {
                dateTimePickerTime.CustomFormat += "dd-MM-yyyy tt ";
            }

            if (m_tDCTimeSetup.ucTimeFmt == (byte)TIME_FORMAT_E.TIME_FORMAT_24)
            {
                dateTimePickerTime.CustomFormat += "HH:mm:ss";
            }
            else if (m_tDCTimeSetup.ucTimeFmt == (byte)TIME_FORMAT_E.TIME_FORMAT_12)
            {
                dateTimePickerTime.CustomFormat += "hh:mm:ss";
            }

            // The DateTime constructor throws if the camera's fields do not form a valid date and
            // time.
            dateTimePickerTime.Value = new DateTime(m_tDCTimeSetup.usYear, m_tDCTimeSetup.ucMonth, m_tDCTimeSetup.ucDay,
                m_tDCTimeSetup.ucHour, m_tDCTimeSetup.ucMinute, m_tDCTimeSetup.ucSecond);

            // 使能
            checkBoxTimeEnable.Checked = m_tSubtitleTime.ucEnabled == 1 ? true : false;
            checkBoxWeekEnable.Checked = m_tSubtitleTime.ucWeekEnabled == 1 ? true : false;
            checkBoxContentEnable.Checked = m_tSubtitleContent.ucEnabled == 1 ? true : false;
            // 字幕
            byte[] bufByteUnicode = new byte[m_tSubtitleContent.ausContent.Length * 2];
            int nNum = 0;
            for (int i = 0; i < m_tSubtitleContent.ausContent.Length; i++)
            {
                byte[] bytestemp = BitConverter.GetBytes(m_tSubtitleContent.ausContent[i]);
                bufByteUnicode[nNum++] = bytestemp[0];
                bufByteUnicode[nNum++] = bytestemp[1];
            }
            textBoxContent.Text = System.Text.Encoding.Unicode.GetString(bufByteUnicode);
            textBoxXPos.Text = string.Format("{0}", m_tSubtitleContent.usPosX);
            textBoxYPos.Text = string.Format("{0}", m_tSubtitleContent.usPosY);
        }

        /// <summary>
        /// Rebuilds the picker format from the current combo selections, using the same pieces as
        /// Load, so changing either combo updates the display at once.
        /// </summary>
        private void DateTimeFormatChange()
        {
            dateTimePickerTime.CustomFormat = "";

            if (comboBoxDateFormat.SelectedIndex == (byte)DAY_FORMAT_E.DAY_FORMAT_Y_M_D)
            {
                dateTimePickerTime.CustomFormat += "yyyy-MM-dd tt ";
            }
            else if (comboBoxDateFormat.SelectedIndex == (byte)DAY_FORMAT_E.DAY_FORMAT_M_D_Y)
            {
                dateTimePickerTime.CustomFormat += "MM-dd-yyyy tt ";
            }
            else if (comboBoxDateFormat.SelectedIndex == (byte)DAY_FORMAT_E.DAY_FORMAT_D_M_Y)
            {
                dateTimePickerTime.CustomFormat += "dd-MM-yyyy tt ";
            }

            if (comboBoxTimeFormat.SelectedIndex == (byte)TIME_FORMAT_E.TIME_FORMAT_24)
            {
                dateTimePickerTime.CustomFormat += "HH:mm:ss";
            }
            else if (comboBoxTimeFormat.SelectedIndex == (byte)TIME_FORMAT_E.TIME_FORMAT_12)
            {
                dateTimePickerTime.CustomFormat += "hh:mm:ss";
            }
        }

        private void comboBoxDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTimeFormatChange();
        }

        private void comboBoxTimeFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTimeFormatChange();
        }

        /// <summary>
        /// Copies every control into the three structs and then sends the time setup, subtitle 0
        /// and subtitle 1 in that order. The first failure shows a message and returns, so later
        /// settings are not sent.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            int nRet = -1;
            m_tDCTimeSetup.ucDayFmt = (byte)comboBoxDateFormat.SelectedIndex;
            m_tDCTimeSetup.ucTimeFmt = (byte)comboBoxTimeFormat.SelectedIndex;

            m_tSubtitleTime.ucEnabled = checkBoxTimeEnable.Checked ? (byte)1 : (byte)0;
            m_tSubtitleTime.ucWeekEnabled = checkBoxWeekEnable.Checked ? (byte)1 : (byte)0;
            m_tSubtitleContent.ucEnabled = checkBoxContentEnable.Checked ? (byte)1 : (byte)0;

            // ushort.Parse throws on empty or non-numeric text and on values above 65535, before
            // anything is sent.
            m_tSubtitleContent.usPosX = ushort.Parse(textBoxXPos.Text);
            m_tSubtitleContent.usPosY = ushort.Parse(textBoxYPos.Text);

            // 字幕转为unicode
            byte[] bytestmp = System.Text.Encoding.Unicode.GetBytes(textBoxContent.Text);
            int nNumTemp = 0;
            byte[] tempbuf = new byte[2];
            Array.Clear(m_tSubtitleContent.ausContent, 0, m_tSubtitleContent.ausContent.Length);
            for (int i = 0; i + 1 < bytestmp.Length && nNumTemp < m_tSubtitleContent.ausContent.Length; i += 2)
            {
                tempbuf[0] = bytestmp[i];
                tempbuf[1] = bytestmp[i + 1];
                m_tSubtitleContent.ausContent[nNumTemp++] = BitConverter.ToUInt16(tempbuf, 0);
            }


            // The date and time are sent in the same call as the two format bytes, so a single
            // Net_TimeSetup call applies both.
            m_tDCTimeSetup.usYear = (ushort)dateTimePickerTime.Value.Year;
            m_tDCTimeSetup.ucMonth = (byte)dateTimePickerTime.Value.Month;
            m_tDCTimeSetup.ucDay = (byte)dateTimePickerTime.Value.Day;
            m_tDCTimeSetup.ucHour = (byte)dateTimePickerTime.Value.Hour;
            m_tDCTimeSetup.ucMinute = (byte)dateTimePickerTime.Value.Minute;
            m_tDCTimeSetup.ucSecond = (byte)dateTimePickerTime.Value.Second;
            // 设置
            nRet = MyClass.Net_TimeSetup(m_nCamId, ref m_tDCTimeSetup);
            if (nRet != 0)
            {
                MessageBox.Show("设置相机格式时间失败!", "提示");
                return;
            }

            // The index is set again so this call targets the time slot whatever the struct held
            // before.
            m_tSubtitleTime.ucIndex = 0;
            nRet = MyClass.Net_VideoSubtitleSetup(m_nCamId, ref m_tSubtitleTime);
            if (nRet != 0)
            {
                MessageBox.Show("设置时间字幕信息失败!", "提示");
                return;
            }

            m_tSubtitleContent.ucIndex = 1;
            nRet = MyClass.Net_VideoSubtitleSetup(m_nCamId, ref m_tSubtitleContent);
            if (nRet != 0)
            {
                MessageBox.Show("设置内容字幕信息失败!", "提示");
                return;
            }
           
            MessageBox.Show("设置成功!", "提示");
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes a modally shown form; nothing is sent to the camera.
            this.DialogResult = DialogResult.Cancel;
        }


        private void buttonSyncPcTime_Click(object sender, EventArgs e)
        {
            // Only the date and time fields are replaced. The format bytes still hold whatever was
            // last loaded or saved, not any unsaved combo change.
            m_tDCTimeSetup.usYear = (ushort)DateTime.Now.Year;
            m_tDCTimeSetup.ucMonth = (byte)DateTime.Now.Month;
            m_tDCTimeSetup.ucDay = (byte)DateTime.Now.Day;
            m_tDCTimeSetup.ucHour = (byte)DateTime.Now.Hour;
            m_tDCTimeSetup.ucMinute = (byte)DateTime.Now.Minute;
            m_tDCTimeSetup.ucSecond = (byte)DateTime.Now.Second;
            // 设置
            int nRet = MyClass.Net_TimeSetup(m_nCamId, ref m_tDCTimeSetup);
            if (nRet != 0)
            {
                MessageBox.Show("同步PC时间失败!", "提示");
                return;
            }
            MessageBox.Show("同步PC时间成功!", "提示");
        }
    }
}
