using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace KanColleScreenShot
{
    /// <summary>
    /// ウィンドウの画像を取得し、ゲーム画面を切り抜きます
    /// </summary>
    public class GetWindowCapture
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// ウィンドウを画面に表示されている通りに撮影します
        /// </summary>
        public static Bitmap CaptureWindow(IntPtr hWnd)
        {
            RECT rect;
            GetWindowRect(hWnd, out rect);
            Bitmap bmp = new Bitmap(Math.Max(rect.right - rect.left, 1), Math.Max(rect.bottom - rect.top, 1));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(rect.left, rect.top, 0, 0, bmp.Size);
            }
            return bmp;
        }

        /// <summary>
        /// Cuts out the width × height block that is framed on all four sides by at least one pixel
        /// of the background colour and is not background all over, the first such place from the
        /// top left. When there is none, an unchanged copy of the image is returned.
        /// </summary>
        public static Bitmap Triming(Bitmap image, Color background, int width, int height)
        {
            int w = image.Width;
            int h = image.Height;
            Rectangle all = new Rectangle(0, 0, w, h);
            if (width + 2 <= w && height + 2 <= h)
            {
                int[] pixels = new int[w * h];
                BitmapData data = image.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < h; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * w, w);
                image.UnlockBits(data);

                // right[i] and down[i]: how many background pixels run from pixel i to the right
                // and downwards, pixel i included. others[(y + 1) * (w + 1) + x + 1]: how many
                // pixels above and left of (x, y), itself included, are not background.
                int bg = background.ToArgb() & 0xFFFFFF;
                int[] right = new int[w * h];
                int[] down = new int[w * h];
                int[] others = new int[(w + 1) * (h + 1)];
                for (int y = h - 1; y >= 0; y--)
                {
                    for (int x = w - 1; x >= 0; x--)
                    {
                        int i = y * w + x;
                        if ((pixels[i] & 0xFFFFFF) != bg)
                            continue;
                        right[i] = x + 1 < w ? right[i + 1] + 1 : 1;
                        down[i] = y + 1 < h ? down[i + w] + 1 : 1;
                    }
                }
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        others[(y + 1) * (w + 1) + x + 1] = others[y * (w + 1) + x + 1] + others[(y + 1) * (w + 1) + x]
                            - others[y * (w + 1) + x] + (right[y * w + x] == 0 ? 1 : 0);

                for (int y = 1; y + height < h; y++)
                {
                    for (int x = 1; x + width < w; x++)
                    {
                        int topLeft = (y - 1) * w + x - 1;
                        if (right[topLeft] >= width + 2 && down[topLeft] >= height + 2
                            && right[topLeft + (height + 1) * w] >= width + 2
                            && down[topLeft + width + 1] >= height + 2
                            && others[(y + height) * (w + 1) + x + width] - others[y * (w + 1) + x + width]
                                - others[(y + height) * (w + 1) + x] + others[y * (w + 1) + x] > 0)
                        {
                            return image.Clone(new Rectangle(x, y, width, height), image.PixelFormat);
                        }
                    }
                }
            }
            return image.Clone(all, image.PixelFormat);
        }
    }
}
