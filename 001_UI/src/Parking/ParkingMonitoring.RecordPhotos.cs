/*
 * Shows the saved entry and exit photos of the record selected in dgvOurCarRecords, and holds a
 * few other handlers of the parking monitoring form. The click handler reads two path cells from
 * the current row and decodes each file through FileToBitmap. It puts each result into one of two
 * display slots chosen by Model.PubVal.iChannelCount, or into a skin-dependent placeholder picture
 * when a path is missing or unreadable. LocalIamgeIn and LocalIamgeOut record which real files are
 * on screen, and LblDisplay reports the last failure. Getline and Front show, hide and rescale a
 * grid of thin label lines over the form, and two small handlers open other forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using Model;
using UI.CR;
using System.Drawing.Printing;
namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        /// <summary>
        /// Does nothing when dgvOurCarRecords has no rows. Otherwise it handles the two paths one
        /// after the other, entry first, so each slot ends up with either its decoded photo or a
        /// placeholder. LblDisplay keeps only the message written last. If the entry path is
        /// missing but the exit photo loads, the entry message stays. If both fail, the exit
        /// message replaces it.
        /// </summary>
        void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Any exception while reading the cells or loading a file ends in the catch below.
            // Slots that were already updated before the throw keep their new images.
            try
            {
                // An empty grid skips everything, so the slots, LblDisplay and both LocalIamge
                // fields keep their previous contents.
                if (dgvOurCarRecords.Rows.Count > 0)
                {
                    // ToString turns a DBNull cell value into an empty string, which is handled
                    // below like a missing path. A null Value throws instead and lands in the
                    // catch.
                    string ImagePath = dgvOurCarRecords.CurrentRow.Cells["dataGridViewTextBoxColumn12"].Value.ToString();
                    // The OutPic cell supplies the second photo, shown in pic_AssistedCapture2 or
                    // NetWorkVideo3 and tracked by LocalIamgeOut.
                    string ImagePath2 = dgvOurCarRecords.CurrentRow.Cells["OutPic"].Value.ToString();
                    // Control reaches the final branch only when both paths are empty strings. If
                    // just one is empty, the per-slot File.Exists check below fails for it,
                    // because File.Exists returns false for an empty path. That slot then gets the
                    // placeholder and the missing-path message.
                    if (ImagePath != "" || ImagePath2 != "")
                    {
                        // File.Exists only proves the file is there, not that it holds a readable
                        // picture, so the decode result is checked next.
                        if (System.IO.File.Exists(ImagePath))//入口图片查询第一张图
                        {
                            // A null from FileToBitmap counts as an invalid image. The slot then
                            // gets a placeholder instead of keeping the previous record's photo.
                            Image img = CR.CR.FileToBitmap(ImagePath);
                            if (img == null)
                            {
                                // The placeholder depends on the skin: iSkin 0 uses the images
                                // folder under UIcar, 2 uses the UIcarhei folder, and any other
                                // value uses UIcar_shenlan. Each branch first tries a Video.jpg
                                // file under sAppPath and only falls back to a compiled-in
                                // resource when that file is absent.
                                if (UI.CR.PubVal.iSkin == 0)
                                {
                                    // Image.FromFile keeps the file open for as long as the image
                                    // lives, so this Video.jpg stays locked while it is displayed.
                                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                                    {
                                        // When iChannelCount is above 2, the first photo goes to
                                        // pic_AssistedCapture1; with 2 or fewer channels it goes
                                        // to NetWorkVideo2. Every assignment in this handler
                                        // follows the same split, with pic_AssistedCapture2 and
                                        // NetWorkVideo3 for the second photo.
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                        else
                                            NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                    }
                                    else
                                    {
                                        // The Car2 resource is redrawn at the current width and
                                        // height of pic_AssistedCapture1 rather than at its own
                                        // size.
                                        Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture1.Image = map;
                                        else
                                            NetWorkVideo2.Image = map;
                                    }
                                }
                                else if (UI.CR.PubVal.iSkin == 2)
                                {
                                    // Skin 2 looks for its own Video.jpg in the UIcarhei folder.
                                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                                    {
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                        else
                                            NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                    }
                                    else
                                    {
                                        // Skin 2 has its own embedded fallback, 黑色car, scaled the
                                        // same way as Car2.
                                        Bitmap map = new Bitmap(UI.Properties.Resources.黑色car, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture1.Image = map;
                                        else
                                            NetWorkVideo2.Image = map;
                                    }
                                }
                                else
                                {
                                    // Any skin value other than 0 or 2, including negative or
                                    // unknown values, ends up here.
                                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                                    {
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                        else
                                            NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                    }
                                    else
                                    {
                                        // This skin reuses the Car2 resource as its last fallback,
                                        // the same as skin 0.
                                        Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture1.Image = map;
                                        else
                                            NetWorkVideo2.Image = map;
                                    }
                                }
                                // Clearing LocalIamgeIn means the field never names a file whose
                                // picture was rejected.
                                LocalIamgeIn = "";
                                // Reports that the entry file exists but could not be decoded. A
                                // later message from the exit photo can overwrite this text.
                                LblDisplay.Text = "图片无效！";
                            }
                            else
                            {
                                // A successful decode writes no message, so LblDisplay keeps its
                                // earlier text unless the exit photo sets a new one.
                                if (Model.PubVal.iChannelCount > 2)
                                    this.pic_AssistedCapture1.Image = img;
                                else
                                    this.NetWorkVideo2.Image = img;
                                // In this handler LocalIamgeIn is set only after a successful
                                // decode, so it names the file now shown in the first slot.
                                LocalIamgeIn = ImagePath;
                            }
                        }
                        else
                        {
                            // Reached when the first path is empty or names no existing file. The
                            // slot is reset with the same skin-based placeholder used for an
                            // undecodable file.
                            if (UI.CR.PubVal.iSkin == 0)
                            {
                                if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                                {
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                    else
                                        NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                }
                                else
                                {
                                    Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture1.Image = map;
                                    else
                                        NetWorkVideo2.Image = map;
                                }
                            }
                            else if (UI.CR.PubVal.iSkin == 2)
                            {
                                if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                                {
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                    else
                                        NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                }
                                else
                                {
                                    Bitmap map = new Bitmap(UI.Properties.Resources.黑色car, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture1.Image = map;
                                    else
                                        NetWorkVideo2.Image = map;
                                }
                            }
                            else
                            {
                                if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                                {
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                    else
                                        NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                }
                                else
                                {
                                    Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture1.Image = map;
                                    else
                                        NetWorkVideo2.Image = map;
                                }
                            }
                            // With no file found, the entry path is dropped and the message says
                            // the entry path does not exist.
                            LocalIamgeIn = "";
                            LblDisplay.Text = "入口图片路径不存在!";
                        }
                        // The second photo goes through the same checks independently of the
                        // first, so a bad entry file does not stop the exit file from showing.
                        if (System.IO.File.Exists(ImagePath2))//出口图片查询第二张图
                        {
                            // A null here resets only the second slot; the first slot's result
                            // from above is kept.
                            Image img = CR.CR.FileToBitmap(ImagePath2);
                            if (img == null)
                            {
                                // The placeholder choice mirrors the first slot but targets
                                // pic_AssistedCapture2 or NetWorkVideo3.
                                if (UI.CR.PubVal.iSkin == 0)
                                {
                                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                                    {
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                        else
                                            NetWorkVideo3.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                    }
                                    else
                                    {
                                        // Here the resource is sized to pic_AssistedCapture2, the
                                        // second slot's box.
                                        Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture2.Width, pic_AssistedCapture2.Height);
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture2.Image = map;
                                        else
                                            NetWorkVideo3.Image = map;
                                    }
                                }
                                else if (UI.CR.PubVal.iSkin == 2)
                                {
                                    // For skin 2 the second slot uses the same UIcarhei Video.jpg
                                    // as the first.
                                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                                    {
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                        else
                                            NetWorkVideo3.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                    }
                                    else
                                    {
                                        Bitmap map = new Bitmap(UI.Properties.Resources.黑色car, pic_AssistedCapture2.Width, pic_AssistedCapture2.Height);
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture2.Image = map;
                                        else
                                            NetWorkVideo3.Image = map;
                                    }
                                }
                                else
                                {
                                    // Unknown skins fall back to the UIcar_shenlan folder for the
                                    // second slot as well.
                                    if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                                    {
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                        else
                                            NetWorkVideo3.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                    }
                                    else
                                    {
                                        Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture2.Width, pic_AssistedCapture2.Height);
                                        if (Model.PubVal.iChannelCount > 2)
                                            pic_AssistedCapture2.Image = map;
                                        else
                                            NetWorkVideo3.Image = map;
                                    }
                                }
                                // LocalIamgeOut is cleared, and the invalid-image message
                                // overwrites any entry-photo message set above.
                                LocalIamgeOut = "";
                                LblDisplay.Text = "图片无效！";
                            }
                            else
                            {
                                // The same routing by channel count as the first slot: more than 2
                                // channels uses pic_AssistedCapture2, otherwise NetWorkVideo3.
                                if (Model.PubVal.iChannelCount > 2)
                                    this.pic_AssistedCapture2.Image = img;
                                else
                                    this.NetWorkVideo3.Image = img;
                                // Recorded only on success, mirroring LocalIamgeIn for the first
                                // slot.
                                LocalIamgeOut = ImagePath2;
                            }
                        }
                        else
                        {
                            // Reached for an empty or non-existent second path, for example an
                            // OutPic cell whose value is an empty string.
                            if (UI.CR.PubVal.iSkin == 0)
                            {
                                if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                                {
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                    else
                                        NetWorkVideo3.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                }
                                else
                                {
                                    Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture2.Width, pic_AssistedCapture2.Height);
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture2.Image = map;
                                    else
                                        NetWorkVideo3.Image = map;
                                }
                            }
                            else if (UI.CR.PubVal.iSkin == 2)
                            {
                                if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                                {
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                    else
                                        NetWorkVideo3.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                }
                                else
                                {
                                    Bitmap map = new Bitmap(UI.Properties.Resources.黑色car, pic_AssistedCapture2.Width, pic_AssistedCapture2.Height);
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture2.Image = map;
                                    else
                                        NetWorkVideo3.Image = map;
                                }
                            }
                            else
                            {
                                if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                                {
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                    else
                                        NetWorkVideo3.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                }
                                else
                                {
                                    Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture2.Width, pic_AssistedCapture2.Height);
                                    if (Model.PubVal.iChannelCount > 2)
                                        pic_AssistedCapture2.Image = map;
                                    else
                                        NetWorkVideo3.Image = map;
                                }
                            }
                            // This message is written last, so the user sees it whenever the exit
                            // path is missing, whatever happened to the entry photo.
                            LocalIamgeOut = "";
                            LblDisplay.Text = "出口图片路径不存在!";
                        }
                    }
                    else
                    {
                        // Both paths are empty strings. In this branch only the first slot is
                        // switched to the placeholder, and the second slot is left as it was.
                        if (UI.CR.PubVal.iSkin == 0)
                        {
                            if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg"))
                            {
                                if (Model.PubVal.iChannelCount > 2)
                                    pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                                else
                                    NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\images\\Video.jpg");
                            }
                            else
                            {
                                Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                if (Model.PubVal.iChannelCount > 2)
                                    pic_AssistedCapture1.Image = map;
                                else
                                    NetWorkVideo2.Image = map;
                            }
                        }
                        else if (UI.CR.PubVal.iSkin == 2)
                        {
                            if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg"))
                            {
                                if (Model.PubVal.iChannelCount > 2)
                                    pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                                else
                                    NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcarhei\\images\\Video.jpg");
                            }
                            else
                            {
                                Bitmap map = new Bitmap(UI.Properties.Resources.黑色car, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                if (Model.PubVal.iChannelCount > 2)
                                    pic_AssistedCapture1.Image = map;
                                else
                                    NetWorkVideo2.Image = map;
                            }
                        }
                        else
                        {
                            if (System.IO.File.Exists(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg"))
                            {
                                if (Model.PubVal.iChannelCount > 2)
                                    pic_AssistedCapture1.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                                else
                                    NetWorkVideo2.Image = Image.FromFile(UI.CR.PubVal.sAppPath + "\\UIcar\\UIcar_shenlan\\images\\Video.jpg");
                            }
                            else
                            {
                                Bitmap map = new Bitmap(UI.Properties.Resources.Car2, pic_AssistedCapture1.Width, pic_AssistedCapture1.Height);
                                if (Model.PubVal.iChannelCount > 2)
                                    pic_AssistedCapture1.Image = map;
                                else
                                    NetWorkVideo2.Image = map;
                            }
                        }
                        // Both tracked paths are cleared, so neither field still refers to the
                        // previous record's files.
                        LocalIamgeIn = "";
                        LocalIamgeOut = "";
                        // One message covers the case where neither path is set.
                        LblDisplay.Text = "图片路径不存在!";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to log.Add with the handler name prefixed to its
                // message, then shown in an error dialog. The handler then returns normally.
                log.Add("在线监控", "dataGridView1_MouseClick" + ex.Message);
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens AddFreCPH only when TxtCarNo2 holds exactly LEDSET, compared case-sensitively; any
        /// other text does nothing.
        /// </summary>
        private void TxtCarNo2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (TxtCarNo2.Text == "LEDSET")
            {
                // Show is modeless, so each qualifying double-click creates and opens another
                // AddFreCPH window, and this handler keeps no reference to it.
                AddFreCPH add = new AddFreCPH();
                add.Show();
            }
        }
        #region 窗口线调整
        /// <summary>
        /// Sets Visible on all 72 line labels: four groups, numbered 1–9, 11–19, 21–29 and 31–39,
        /// each with nine lblHeng and nine lblShu labels. It then brings every one to the front so
        /// they draw over overlapping sibling controls.
        /// </summary>
        private void Getline(bool bShow)
        {
            //横线
            lblHeng1.Visible = bShow;
            lblHeng2.Visible = bShow;
            lblHeng3.Visible = bShow;
            lblHeng4.Visible = bShow;
            lblHeng5.Visible = bShow;
            lblHeng6.Visible = bShow;
            lblHeng7.Visible = bShow;
            lblHeng8.Visible = bShow;
            lblHeng9.Visible = bShow;
            //竖线
            lblShu1.Visible = bShow;
            lblShu2.Visible = bShow;
            lblShu3.Visible = bShow;
            lblShu4.Visible = bShow;
            lblShu5.Visible = bShow;
            lblShu6.Visible = bShow;
            lblShu7.Visible = bShow;
            lblShu8.Visible = bShow;
            lblShu9.Visible = bShow;
            //横线
            lblHeng11.Visible = bShow;
            lblHeng12.Visible = bShow;
            lblHeng13.Visible = bShow;
            lblHeng14.Visible = bShow;
            lblHeng15.Visible = bShow;
            lblHeng16.Visible = bShow;
            lblHeng17.Visible = bShow;
            lblHeng18.Visible = bShow;
            lblHeng19.Visible = bShow;
            //竖线
            lblShu11.Visible = bShow;
            lblShu12.Visible = bShow;
            lblShu13.Visible = bShow;
            lblShu14.Visible = bShow;
            lblShu15.Visible = bShow;
            lblShu16.Visible = bShow;
            lblShu17.Visible = bShow;
            lblShu18.Visible = bShow;
            lblShu19.Visible = bShow;
            //横线
            lblHeng21.Visible = bShow;
            lblHeng22.Visible = bShow;
            lblHeng23.Visible = bShow;
            lblHeng24.Visible = bShow;
            lblHeng25.Visible = bShow;
            lblHeng26.Visible = bShow;
            lblHeng27.Visible = bShow;
            lblHeng28.Visible = bShow;
            lblHeng29.Visible = bShow;
            //竖线
            lblShu21.Visible = bShow;
            lblShu22.Visible = bShow;
            lblShu23.Visible = bShow;
            lblShu24.Visible = bShow;
            lblShu25.Visible = bShow;
            lblShu26.Visible = bShow;
            lblShu27.Visible = bShow;
            lblShu28.Visible = bShow;
            lblShu29.Visible = bShow;
            //横线
            lblHeng31.Visible = bShow;
            lblHeng32.Visible = bShow;
            lblHeng33.Visible = bShow;
            lblHeng34.Visible = bShow;
            lblHeng35.Visible = bShow;
            lblHeng36.Visible = bShow;
            lblHeng37.Visible = bShow;
            lblHeng38.Visible = bShow;
            lblHeng39.Visible = bShow;
            //竖线
            lblShu31.Visible = bShow;
            lblShu32.Visible = bShow;
            lblShu33.Visible = bShow;
            lblShu34.Visible = bShow;
            lblShu35.Visible = bShow;
            lblShu36.Visible = bShow;
            lblShu37.Visible = bShow;
            lblShu38.Visible = bShow;
            lblShu39.Visible = bShow;
            //横线
            lblHeng1.BringToFront();
            lblHeng2.BringToFront();
            lblHeng3.BringToFront();
            lblHeng4.BringToFront();
            lblHeng5.BringToFront();
            lblHeng6.BringToFront();
            lblHeng7.BringToFront();
            lblHeng8.BringToFront();
            lblHeng9.BringToFront();
            //竖线
            lblShu1.BringToFront();
            lblShu2.BringToFront();
            lblShu3.BringToFront();
            lblShu4.BringToFront();
            lblShu5.BringToFront();
            lblShu6.BringToFront();
            lblShu7.BringToFront();
            lblShu8.BringToFront();
            lblShu9.BringToFront();
            //横线
            lblHeng11.BringToFront();
            lblHeng12.BringToFront();
            lblHeng13.BringToFront();
            lblHeng14.BringToFront();
            lblHeng15.BringToFront();
            lblHeng16.BringToFront();
            lblHeng17.BringToFront();
            lblHeng18.BringToFront();
            lblHeng19.BringToFront();
            //竖线
            lblShu11.BringToFront();
            lblShu12.BringToFront();
            lblShu13.BringToFront();
            lblShu14.BringToFront();
            lblShu15.BringToFront();
            lblShu16.BringToFront();
            lblShu17.BringToFront();
            lblShu18.BringToFront();
            lblShu19.BringToFront();
            //横线
            lblHeng21.BringToFront();
            lblHeng22.BringToFront();
            lblHeng23.BringToFront();
            lblHeng24.BringToFront();
            lblHeng25.BringToFront();
            lblHeng26.BringToFront();
            lblHeng27.BringToFront();
            lblHeng28.BringToFront();
            lblHeng29.BringToFront();
            //竖线
            lblShu21.BringToFront();
            lblShu22.BringToFront();
            lblShu23.BringToFront();
            lblShu24.BringToFront();
            lblShu25.BringToFront();
            lblShu26.BringToFront();
            lblShu27.BringToFront();
            lblShu28.BringToFront();
            lblShu29.BringToFront();
            //横线
            lblHeng31.BringToFront();
            lblHeng32.BringToFront();
            lblHeng33.BringToFront();
            lblHeng34.BringToFront();
            lblHeng35.BringToFront();
            lblHeng36.BringToFront();
            lblHeng37.BringToFront();
            lblHeng38.BringToFront();
            lblHeng39.BringToFront();
            //竖线
            lblShu31.BringToFront();
            lblShu32.BringToFront();
            lblShu33.BringToFront();
            lblShu34.BringToFront();
            lblShu35.BringToFront();
            lblShu36.BringToFront();
            lblShu37.BringToFront();
            lblShu38.BringToFront();
            lblShu39.BringToFront();
        }
        /// <summary>
        /// Switches lblHeng1–9 and lblShu1–9 between a small grid and an enlarged one. The small
        /// grid covers 400 by 300 pixels with its top-left at (15, 46). There the lblHeng labels
        /// sit 30 pixels apart from Y 76 to 316, and the lblShu labels 40 pixels apart from X 55 to
        /// 375. Enlarging maps that area onto 1440 by 900 at the origin, a factor of 3.6 across and
        /// 3 down.
        /// </summary>
        private void Front(bool bF)
        {
            // The enlarged positions are computed from the current ones, so Front(true) gives the
            // intended layout only when the labels are at their small-grid positions. Calling it
            // twice compounds the scale: lblHeng1 goes from Y 76 to 90 and then to 132.
            if (bF)
            {
                #region 放大
                //九條横線
                Point p = lblHeng1.Location;
                p.X = 0;
                p.Y = (p.Y - 46) * 3;
                lblHeng1.Width = 1440;
                // Point is a struct, so the copy read from Location must be assigned back for the
                // move to take effect.
                lblHeng1.Location = p;
                lblHeng1.BringToFront();
                Point p2 = lblHeng2.Location;
                p2.X = 0;
                p2.Y = (p2.Y - 46) * 3;
                lblHeng2.Width = 1440;
                lblHeng2.Location = p2;
                lblHeng2.BringToFront();
                Point p3 = lblHeng3.Location;
                p3.X = 0;
                p3.Y = (p3.Y - 46) * 3;
                lblHeng3.Width = 1440;
                lblHeng3.Location = p3;
                lblHeng3.BringToFront();
                Point p4 = lblHeng4.Location;
                p4.X = 0;
                p4.Y = (p4.Y - 46) * 3;
                lblHeng4.Width = 1440;
                lblHeng4.Location = p4;
                lblHeng4.BringToFront();
                Point p5 = lblHeng5.Location;
                p5.X = 0;
                p5.Y = (p5.Y - 46) * 3;
                lblHeng5.Width = 1440;
                lblHeng5.Location = p5;
                lblHeng5.BringToFront();
                Point p6 = lblHeng6.Location;
                p6.X = 0;
                p6.Y = (p6.Y - 46) * 3;
                lblHeng6.Width = 1440;
                lblHeng6.Location = p6;
                lblHeng6.BringToFront();
                Point p7 = lblHeng7.Location;
                p7.X = 0;
                p7.Y = (p7.Y - 46) * 3;
                lblHeng7.Width = 1440;
                lblHeng7.Location = p7;
                lblHeng7.BringToFront();
                Point p8 = lblHeng8.Location;
                p8.X = 0;
                p8.Y = (p8.Y - 46) * 3;
                lblHeng8.Width = 1440;
                lblHeng8.Location = p8;
                lblHeng8.BringToFront();
                Point p9 = lblHeng9.Location;
                p9.X = 0;
                p9.Y = (p9.Y - 46) * 3;
                lblHeng9.Width = 1440;
                lblHeng9.Location = p9;
                lblHeng9.BringToFront();
                //九條竖線
                Point p10 = lblShu1.Location;
                p10.X = (int)((p10.X - 15) * 3.6);
                p10.Y = 0;
                lblShu1.Height = 900;
                lblShu1.Location = p10;
                lblShu1.BringToFront();
                Point p11 = lblShu2.Location;
                p11.X = (int)((p11.X - 15) * 3.6);
                p11.Y = 0;
                lblShu2.Height = 900;
                lblShu2.Location = p11;
                lblShu2.BringToFront();
                Point p12 = lblShu3.Location;
                p12.X = (int)((p12.X - 15) * 3.6);
                p12.Y = 0;
                lblShu3.Height = 900;
                lblShu3.Location = p12;
                lblShu3.BringToFront();
                Point p13 = lblShu4.Location;
                p13.X = (int)((p13.X - 15) * 3.6);
                p13.Y = 0;
                lblShu4.Height = 900;
                lblShu4.Location = p13;
                lblShu4.BringToFront();
                Point p14 = lblShu5.Location;
                p14.X = (int)((p14.X - 15) * 3.6);
                p14.Y = 0;
                lblShu5.Height = 900;
                lblShu5.Location = p14;
                lblShu5.BringToFront();
                Point p15 = lblShu6.Location;
                p15.X = (int)((p15.X - 15) * 3.6);
                p15.Y = 0;
                lblShu6.Height = 900;
                lblShu6.Location = p15;
                lblShu6.BringToFront();
                Point p16 = lblShu7.Location;
                p16.X = (int)((p16.X - 15) * 3.6);
                p16.Y = 0;
                lblShu7.Height = 900;
                lblShu7.Location = p16;
                lblShu7.BringToFront();
                Point p17 = lblShu8.Location;
                p17.X = (int)((p17.X - 15) * 3.6);
                p17.Y = 0;
                lblShu8.Height = 900;
                lblShu8.Location = p17;
                lblShu8.BringToFront();
                Point p18 = lblShu9.Location;
                p18.X = (int)((p18.X - 15) * 3.6);
                p18.Y = 0;
                lblShu9.Height = 900;
                lblShu9.Location = p18;
                lblShu9.BringToFront();
                #endregion
            }
            else
            {
                #region 恢复
                // Restoring writes fixed coordinates instead of inverting the enlargement formula,
                // so it also recovers from repeated enlargement. One Point value is reused with
                // only Y changing, in 30-pixel steps from 76 to 316. Every lblHeng label starts at
                // X 15 and is 400 pixels wide.
                Point p = new Point { X = 15, Y = 76 };
                lblHeng1.Width = 400;
                lblHeng1.Location = p;
                lblHeng1.BringToFront();
                p.Y = 106;
                lblHeng2.Width = 400;
                lblHeng2.Location = p;
                lblHeng2.BringToFront();
                p.Y = 136;
                lblHeng3.Width = 400;
                lblHeng3.Location = p;
                lblHeng3.BringToFront();
                p.Y = 166;
                lblHeng4.Width = 400;
                lblHeng4.Location = p;
                lblHeng4.BringToFront();
                p.Y = 196;
                lblHeng5.Width = 400;
                lblHeng5.Location = p;
                lblHeng5.BringToFront();
                p.Y = 226;
                lblHeng6.Width = 400;
                lblHeng6.Location = p;
                lblHeng6.BringToFront();
                p.Y = 256;
                lblHeng7.Width = 400;
                lblHeng7.Location = p;
                lblHeng7.BringToFront();
                p.Y = 286;
                lblHeng8.Width = 400;
                lblHeng8.Location = p;
                lblHeng8.BringToFront();
                p.Y = 316;
                lblHeng9.Width = 400;
                lblHeng9.Location = p;
                lblHeng9.BringToFront();
                // The lblShu labels all start at Y 46 with height 300, and X steps by 40 from 55
                // to 375. That keeps them inside the 15-to-415 span covered by the lblHeng labels.
                Point Ps = new Point { X = 55, Y = 46 };
                lblShu1.Height = 300;
                lblShu1.Location = Ps;
                lblShu1.BringToFront();
                Ps.X = 95;
                lblShu2.Height = 300;
                lblShu2.Location = Ps;
                lblShu2.BringToFront();
                Ps.X = 135;
                lblShu3.Height = 300;
                lblShu3.Location = Ps;
                lblShu3.BringToFront();
                Ps.X = 175;
                lblShu4.Height = 300;
                lblShu4.Location = Ps;
                lblShu4.BringToFront();
                Ps.X = 215;
                lblShu5.Height = 300;
                lblShu5.Location = Ps;
                lblShu5.BringToFront();
                Ps.X = 255;
                lblShu6.Height = 300;
                lblShu6.Location = Ps;
                lblShu6.BringToFront();
                Ps.X = 295;
                lblShu7.Height = 300;
                lblShu7.Location = Ps;
                lblShu7.BringToFront();
                Ps.X = 335;
                lblShu8.Height = 300;
                lblShu8.Location = Ps;
                lblShu8.BringToFront();
                Ps.X = 375;
                lblShu9.Height = 300;
                lblShu9.Location = Ps;
                lblShu9.BringToFront();
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Opens CarChePIssue as a modal dialog. Tag is set to 9999 before ShowDialog, so the value
        /// is already in place when the dialog's Load runs. Nothing is read back from the dialog
        /// after it closes.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            UI.Card.CarChePIssue cPIssue = new Card.CarChePIssue();
            cPIssue.Tag = 9999;
            cPIssue.ShowDialog();
            // A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
            // disposed here once the call returns.
            cPIssue.Dispose();
            label1.Focus();
        }
    }
}
