/*
 * Bundles a bitmap with the MIME type and image format to write it in, as a serializable holder
 * whose properties just pass values through.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace Entity
{
    [Serializable()]
    public class VerifyImageInfo
    {
        /// <summary>
        /// image stays null until a caller sets it.
        /// </summary>
        private Bitmap image;
        public Bitmap Image {
            set { image = value; }
            get { return image; } 
        }
        /// <summary>
        /// 图像类型
        /// </summary>
        private string contentType = "image/pjpeg";
        /// <summary>
        /// Defaults to image/pjpeg, matching the JPEG default of ImageFormat; changing only one of
        /// the two leaves them describing different formats.
        /// </summary>
        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }
        /// <summary>
        /// 图像格式
        /// </summary>
        private ImageFormat imageFormat = ImageFormat.Jpeg;
        public ImageFormat ImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }
    }
}
