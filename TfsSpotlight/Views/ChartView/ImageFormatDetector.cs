/*
 * Maps a file name's extension to a System.Drawing image format, ignoring case and the leading
 * dot. For example, "chart.PNG" gives Png. Unknown or missing extensions, including "jpeg" and
 * "tiff", fall back to Bmp.
 */
using System.Drawing.Imaging;
using System.IO;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    public class ImageFormatDetector
    {
        public ImageFormat Detect(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            switch (extension.TrimStart('.').ToLower())
            {
                case ("png"):
                    return ImageFormat.Png;
                case ("bmp"):
                    return ImageFormat.Bmp;
                case ("jpg"):
                    return ImageFormat.Jpeg;
                case ("emf"):
                    return ImageFormat.Emf;
                case ("gif"):
                    return ImageFormat.Gif;
                case ("tif"):
                    return ImageFormat.Tiff;
                default:
                    return ImageFormat.Bmp;
            }
        }
    }
}
