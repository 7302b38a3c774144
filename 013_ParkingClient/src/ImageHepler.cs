using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace ParkingClient
{
    /// <summary>
    /// 图片处理：生成压缩缩略图
    /// </summary>
    public class ImageHepler
    {
        /// <summary>
        /// 按比例缩放到 dHeight x dWidth 以内，以 quality 质量(1-100)保存为 jpg
        /// </summary>
        public bool GetPicThumbnail(string sFile, string outPath, int dHeight, int dWidth, int quality)
        {
            using (Image src = Image.FromFile(sFile))
            {
                // Capped at 1.0, so images are never enlarged. Example: 1920x1080 into 300 high by
                // 400 wide gives min(0.208, 0.278) = 0.208, which is 400x225.
                double scale = System.Math.Min(1.0, System.Math.Min((double)dWidth / src.Width, (double)dHeight / src.Height));
                // Truncated, but each side is at least 1 pixel for very thin images.
                int w = System.Math.Max(1, (int)(src.Width * scale)), h = System.Math.Max(1, (int)(src.Height * scale));
                using (Bitmap bmp = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(bmp)) g.DrawImage(src, 0, 0, w, h);
                    ImageCodecInfo jpg = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    EncoderParameters ep = new EncoderParameters(1);
                    ep.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    // Without a JPEG encoder the quality setting is dropped and the default JPEG
                    // save is used.
                    if (jpg != null) bmp.Save(outPath, jpg, ep); else bmp.Save(outPath, ImageFormat.Jpeg);
                }
            }
            // Always true; failures surface as exceptions.
            return true;
        }
    }
}
