/*
 * Lets the user read and change a camera's plate-recognition settings through a form with three
 * separate sections, each with its own confirm button. On load, the form fills its drop-down lists
 * from static label tables and builds parallel value tables. It then queries the device for
 * recognition settings, plate types, detection mode and loop settings in that order, and stops at
 * the first failed query. Lookup helpers turn device values into list positions, and each save
 * handler turns positions back into device values through the same tables before calling the
 * matching set function. The device structures are static fields shared by every instance of the
 * form, so any field a save handler does not touch is sent back as it was last read.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace UI.Video.ZNYKTY14
{
    public partial class RecogConfig : MaterialSkin.Controls.MaterialForm
    {
        public RecogConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inverts byteDetectMode: device codes 0, 2 and 3 become list positions 0, 1 and 2. Any
        /// other code, including 1, falls back to position 0.
        /// </summary>
        static int GetDetectModeIndex(int iDetectMode)
        {
            if (0 == iDetectMode)
                return 0;
            else if (2 == iDetectMode)
                return 1;
            else if (3 == iDetectMode)
                return 2;
            else
                return 0;
        }

        /// <summary>
        /// Linear search of m_ucLocalCity, which RecogConfig_Load fills, so it gives meaningful
        /// positions only after that. An unmatched byte yields 0, the first letter, while 0x00
        /// matches the last slot, index 24.
        /// </summary>
        public static int GetLocalCityIndex(Byte ucLocalCity)
        {
            int index = 0;
            for (int i = 0; i < m_ucLocalCity.Length; i++)
            {
                if (ucLocalCity == m_ucLocalCity[i])
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Finds the list position of an interval value in byteGrabQualityVal, e.g. 45 gives 3. A
        /// value not in the table selects position 5, the last entry, rather than the first.
        /// </summary>
        private static int GetGrabQualityValIndex(int GrabQualityVal)
        {
            
            for (int i = 0; i < byteGrabQualityVal.Length; i++)
            {
                if (GrabQualityVal == byteGrabQualityVal[i])
                {
                    return i;
                }
            }
            return 5;
        }

        /// <summary>
        /// Swaps the byte order of a 32-bit value: 0x11223344 becomes 0x44332211.
        /// </summary>
        public static UInt32 Reverse_uint(UInt32 uiNum)
        {
            return (((uiNum & 0x000000FF) << 24) | ((uiNum & 0x0000FF00) <<  8) | ((uiNum & 0x00FF0000) >>  8) | ((uiNum & 0xFF000000) >> 24));
        }

        private void RecogConfig_Load(object sender, EventArgs e)
        {
            int i = 0;
            int iRet;

            // Every entry except the last also gets a numeric code in m_uiPlateDefaultWord at the
            // same index, so list position and code stay aligned. The final entry maps to 0.
            for (i = 0; i < m_szPlateDefaultWord.Length; i++)
            {

                comboBoxPlateDefaultWord.Items.Add(m_szPlateDefaultWord[i]);
                if (i != m_szPlateDefaultWord.Length - 1)
                {
                    byte[] pHead = System.Text.Encoding.UTF8.GetBytes(m_szPlateDefaultWord[i]);
                    // Packs the first three UTF-8 bytes little-endian, so bytes 0x11, 0x22, 0x33
                    // give 0x00332211. Each single CJK character in the table encodes to three
                    // UTF-8 bytes, so index 2 exists.
                    m_uiPlateDefaultWord[i] = ((UInt32)pHead[2] << 16 | (UInt32)pHead[1] << 8 | (UInt32)pHead[0]);
                }
                else
                {
                    m_uiPlateDefaultWord[i] = 0;
                }
            }
            // Defaults to the last entry, code 0, which stays selected if the query below fails or
            // finds no match.
            comboBoxPlateDefaultWord.SelectedIndex = comboBoxPlateDefaultWord.Items.Count - 1;

            byte lsz = 0;
            for (i = 'A'; i <= 'Z'; i++)
            {
                if ('I' == i || 'O' == i)
                {
                    continue;
                }
                m_ucLocalCity[lsz++] = (byte)i;
                comboBoxLocalCity.Items.Add(String.Format("{0}", (char)i));
            }

            m_ucLocalCity[lsz++] = 0x00;
            comboBoxLocalCity.Items.Add("全省");
            comboBoxLocalCity.SelectedIndex = comboBoxLocalCity.Items.Count - 1;


            for (i = 0; i < szPlateDirection.Length; i++)
            {
                comboBoxPlateDirection.Items.Add(szPlateDirection[i]);
            }
            comboBoxPlateDirection.SelectedIndex = 0;

            for (i = 0; i < szGrabQuality.Length; i++)
            {
                comboBoxCpTimeInterval.Items.Add(szGrabQuality[i]);
            }
            comboBoxCpTimeInterval.SelectedIndex = 0;

            for (i = 0; i < szDetectMode.Length; i++)
            {
                comboBoxDetectMode.Items.Add(szDetectMode[i]);
            }
            comboBoxDetectMode.SelectedIndex = 0;

            for (i = 0; i < szLoopDetectMode.Length; i++)
            {
                comboBoxLoopDetectMode.Items.Add(szLoopDetectMode[i]);
            }
            comboBoxLoopDetectMode.SelectedIndex = 0;

            // Each query returns 0 on success. A non-zero result shows a message and returns, so
            // every later section keeps the defaults chosen above.
            iRet = UI.CR.MyClass.Net_QueryVehicleVAFunSetup(m_nCamId, ref m_tVehicleVAFunSetup);

            if (0 != iRet)
            {
                MessageBox.Show("查询识别配置参数失败!", "提示");
                
                return;
            }

            // Exact match against the packed codes; if none matches, the last-entry default stays.
            for (i = 0; i < m_uiPlateDefaultWord.Length; i++)
            {
                if (m_uiPlateDefaultWord[i] == m_tVehicleVAFunSetup.uiPlateDefaultWord)
                {
                    comboBoxPlateDefaultWord.SelectedIndex = i;
                    break;
                }
            }

            comboBoxLocalCity.SelectedIndex = GetLocalCityIndex(m_tVehicleVAFunSetup.ucLocalCity);
            
            // The device byte is used directly as a list position, so it must be 0 to 2; any other
            // value makes the combo box throw.
            comboBoxPlateDirection.SelectedIndex = m_tVehicleVAFunSetup.ucPlateDirection;
            
            comboBoxCpTimeInterval.SelectedIndex = GetGrabQualityValIndex(m_tVehicleVAFunSetup.ucCpTimeInterval);

            // Only the value 1 counts as enabled; any other byte leaves the box unchecked.
            checkBoxPlateFeature.Checked = (1 == m_tVehicleVAFunSetup.ucPlateFeature) ? true : false;
            checkBoxPolicePlate.Checked = (1 == m_tVehicleVAFunSetup.ucPolicePlate) ? true : false;
            checkBoxPlateRealTimeShowEn.Checked = (1 == m_tVehicleVAFunSetup.ucPlateRealTimeShowEn) ? true : false;
            checkBoxRecRegShowEn.Checked = (1 == m_tVehicleVAFunSetup.ucRecRegShowEn) ? true : false;
            // Plate width limits are shown read-only and are not written back by
            // buttonRecogConfig_Click.
            textBoxMinPlateW.Text = String.Format("{0}", m_tVehicleVAFunSetup.usMinPlateW);
            textBoxMaxPlateW.Text = String.Format("{0}", m_tVehicleVAFunSetup.usMaxPlateW);
            iRet = UI.CR.MyClass.Net_QueryDetectPlateType(m_nCamId, ref m_tDetectPlateType);

            if (0 != iRet)
            {
                MessageBox.Show("查询识别类型参数失败!", "提示");
                return;
            }

            // Bits 0 through 8 of usTypeBit map one-to-one to the nine check boxes, e.g. 0x05
            // checks the blue and black boxes. Higher bits are not shown.
            checkBoxBluePlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x01) == 0x01) ? true : false;
            checkBoxYellowPlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x02) == 0x02) ? true : false;
            
            checkBoxBlackPlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x04) == 0x04) ? true : false;
            checkBoxJiaoLianPlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x08) == 0x08) ? true : false;
            checkBoxJingChePlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x10) == 0x10) ? true : false;
            checkBoxWuJingPlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x20) == 0x20) ? true : false;
            
            checkBoxJunChePlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x40) == 0x40) ? true : false;
            checkBoxGangAoPlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x80) == 0x80) ? true : false;
            checkBoxShiGuanPlate.Checked = ((m_tDetectPlateType.usTypeBit & 0x100) == 0x100) ? true : false;

            iRet = UI.CR.MyClass.Net_QueryDetectModeSetup(m_nCamId, ref m_tDetectModeSetup);

            if (0 != iRet)
            {
                MessageBox.Show("查询检测模式参数失败!", "提示");
                return;
            }

            comboBoxDetectMode.SelectedIndex = GetDetectModeIndex(m_tDetectModeSetup.ucDetectMode);
            // Called directly so the loop controls match the loaded mode even when setting
            // SelectedIndex left the index unchanged and so raised no event.
            comboBoxDetectMode_SelectedIndexChanged(sender, e);

            iRet = UI.CR.MyClass.Net_QueryLoopDetectSetup(m_nCamId, ref m_tLoopParamSetup);

            if (0 != iRet)
            {
                MessageBox.Show("查询线圈检测模式参数失败!", "提示");
                return;
            }

            // Used directly as a list position, so ucMode must be 0 to 3.
            comboBoxLoopDetectMode.SelectedIndex = m_tLoopParamSetup.ucMode;
            textBoxLoopInterval.Text = String.Format("{0}", m_tLoopParamSetup.usLoopInterval);
        }

        private void buttonRecogConfig_Click(object sender, EventArgs e)
        {
            int iRet;
            // Positions map back to device values through the same parallel tables that Load
            // built, so table order must match list order.
            m_tVehicleVAFunSetup.uiPlateDefaultWord = m_uiPlateDefaultWord[comboBoxPlateDefaultWord.SelectedIndex];
            m_tVehicleVAFunSetup.ucLocalCity = m_ucLocalCity[comboBoxLocalCity.SelectedIndex];
            m_tVehicleVAFunSetup.ucPlateDirection = (byte)comboBoxPlateDirection.SelectedIndex;
            m_tVehicleVAFunSetup.ucCpTimeInterval = byteGrabQualityVal[comboBoxCpTimeInterval.SelectedIndex];

            // Only the fields set here change. Every other field in the static structure keeps
            // whatever the earlier query left in it.
            m_tVehicleVAFunSetup.ucPlateFeature = (true == checkBoxPlateFeature.Checked) ? (byte)1 : (byte)0;
            m_tVehicleVAFunSetup.ucPolicePlate = (true == checkBoxPolicePlate.Checked) ? (byte)1 : (byte)0;
            m_tVehicleVAFunSetup.ucPlateRealTimeShowEn = (true == checkBoxPlateRealTimeShowEn.Checked) ? (byte)1 : (byte)0;
            m_tVehicleVAFunSetup.ucRecRegShowEn = (true == checkBoxRecRegShowEn.Checked) ? (byte)1 : (byte)0;

            iRet = UI.CR.MyClass.Net_VehicleVAFunSetup(m_nCamId, ref m_tVehicleVAFunSetup);
            if (0 != iRet)
            {
                MessageBox.Show("设置识别配置参数失败!", "提示");
                return;
            }

            MessageBox.Show("设置识别配置参数成功!", "提示");
        }

        private void buttonDetectPlateType_Click(object sender, EventArgs e)
        {
            int iRet;
            // Starting from 0 rebuilds the mask purely from the nine boxes, which clears any other
            // bits the device reported. Example: blue and police checked give 0x01 | 0x10 = 0x11.
            m_tDetectPlateType.usTypeBit = 0;

            if (true == checkBoxBluePlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x01;
            }

            if (true == checkBoxYellowPlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x02;
            }

            if(true == checkBoxBlackPlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x04;
            }

            if(true==checkBoxJiaoLianPlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x08;
            }

            if(true == checkBoxJingChePlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x10;
            }

            if (true == checkBoxWuJingPlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x20;
            }

            if (true == checkBoxJunChePlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x40;
            }

            if (true == checkBoxGangAoPlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x80;
            }

            if (true == checkBoxShiGuanPlate.Checked)
            {
                m_tDetectPlateType.usTypeBit |= 0x100;
            }

            iRet = UI.CR.MyClass.Net_SetDetectPlateType(m_nCamId, ref m_tDetectPlateType);

            if (0 != iRet)
            {
                MessageBox.Show("设置识别类型参数失败!", "提示");
                return;
            }

            MessageBox.Show("设置识别类型参数成功!", "提示");
        }



        private void comboBoxDetectMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Position 1 is the video mode (code 2 in byteDetectMode). Loop mode and delay are
            // hidden for it and shown for the other two modes.
            if (1 == comboBoxDetectMode.SelectedIndex)
            {
                labelLoopDetectMode.Hide();
                comboBoxLoopDetectMode.Hide();
                labelLoopInterval.Hide();
                textBoxLoopInterval.Hide();

            }
            else
            {
                labelLoopDetectMode.Show();
                comboBoxLoopDetectMode.Show();
                labelLoopInterval.Show();
                textBoxLoopInterval.Show();

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int iRet;
            // The detection mode is sent first and on its own; if that call fails, the loop
            // settings are not sent.
            m_tDetectModeSetup.ucDetectMode = byteDetectMode[comboBoxDetectMode.SelectedIndex];
            
            iRet = UI.CR.MyClass.Net_DetectModeSetup(m_nCamId, ref m_tDetectModeSetup);

            if (0 != iRet)
            {
                MessageBox.Show("设置检测模式参数失败!", "提示");
                return;
            }

            // Loop settings are read and sent even when their controls are hidden. If the delay
            // text is rejected, the detection mode has already been applied.
            m_tLoopParamSetup.ucMode = (byte)comboBoxLoopDetectMode.SelectedIndex;
            // UInt16.TryParse fails on empty or non-numeric text and on values above 65535.
            UInt16 usLoopInterval;
            if (!UInt16.TryParse(textBoxLoopInterval.Text, out usLoopInterval))
            {
                MessageBox.Show("延时时长的范围在(0~2000)ms");
                return;
            }
            m_tLoopParamSetup.usLoopInterval = usLoopInterval;
            if (m_tLoopParamSetup.usLoopInterval < 0 || m_tLoopParamSetup.usLoopInterval > 2000)
            {
                MessageBox.Show("延时时长的范围在(0~2000)ms");
                return;
            }

            // Success is reported only after both set calls have returned 0.
            iRet = UI.CR.MyClass.Net_LoopDetectSetup(m_nCamId, ref m_tLoopParamSetup);

            if (0 != iRet)
            {
                MessageBox.Show("设置线圈检测模式参数失败!", "提示");
                return;
            }
            else MessageBox.Show("设置成功!", "提示");
        }
    }
}
