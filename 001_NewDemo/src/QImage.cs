using System.Drawing;
using System.Drawing.Imaging;

namespace NewDemo
{
	/// <summary>
	/// Представляет изображение в виде, применяемом алгоритмом масштабирования.
	/// </summary>
	public class QImage
	{
		public const int max = 255;
		/// <summary>
		/// Three bytes per pixel, packed without row padding.
		/// </summary>
		public const int nch = 3;

		/// <summary>
		/// Ширина изображения, пикселы.
		/// </summary>
		public int width;
		/// <summary>
		/// Высота изображения, пикселы.
		/// </summary>
		public int height;
		/// <summary>
		/// Массив пикселов изображения. Размер равен 3 * <see cref="width"/> * <see cref="height"/>. Каждые три байта соответствуют одному пиксела: цвет в формате BGR.
		/// </summary>
		public byte[] pixels;

		/// <summary>
		/// Освобождает ресурсы, занятые внутренними буферами класса.
		/// </summary>
		public void Release()
		{
			pixels = null;
		}
		/// <summary>
		/// Читает содержимое указанного Bitmap в <see cref="QImage"/>.
		/// </summary>
		/// <param name="bitmap">Bitmap, подлежащее считыванию.</param>
		unsafe public void FromBitmap(Bitmap bitmap)
		{
			width = bitmap.Width;
			height = bitmap.Height;
			// The buffer is reused when its length already matches.
			if (pixels == null || pixels.Length != width * height * nch)
			{
				pixels = null;
				pixels = new byte[width * height * nch];
			}
			BitmapData bd = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
			byte* src = (byte*)bd.Scan0.ToPointer();
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width * nch; x++)
				{
					// Copies exactly width*nch bytes per row and skips the stride padding, so
					// pixels match the layout of a 24bpp row.
					pixels[y * width * nch + x] = *(src + y * bd.Stride + x);
				}
			}
			bitmap.UnlockBits(bd);
		}
		/// <summary>
		/// Выполняет усиление контуров (контраста) в <see cref="QImage"/>.
		/// </summary>
		/// <param name="bitmap">Bitmap, результат усиления контуров.</param>
		/// <param name="baseLine">Изображение, на основе которого производится усиление.</param>
		/// <param name="strength">Коэффициент усиления, где 256 соответствует отсутствию изменения, 512 - усилению контраста в два раза, 128 - ослаблению контраста в два раза.</param>
		unsafe public static void Amplify(Bitmap bitmap, QImage baseLine, int strength)
		{
			BitmapData bd = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
			byte* src = (byte*)bd.Scan0.ToPointer();
			int k = 0;
			// Iteration follows baseLine's dimensions, so bitmap must be at least that large and
			// use the same 3-byte layout, and k walks pixels contiguously.
			for (int y = 0; y < baseLine.height; y++)
			{
				byte* p = src + y * bd.Stride;
				for (int x = 0; x < baseLine.width * nch; x++)
				{
					int newValue = *p;

					// The difference from baseLine is scaled. With a value of 150, a baseLine of 100
					// and a strength of 256, the result stays 150; 512 gives 200 and 128 gives 125.
					// The shift rounds down, so -3*128 >> 8 gives -2.
					newValue = baseLine.pixels[k] + ((newValue - baseLine.pixels[k]) * strength >> 8);

					// ограничиваем результат
					if (newValue < 0) *p = 0;
					else
						if (newValue >= max) *p = max;
						else
							*p = (byte)newValue;
					k++; p++;
				}
			}
			bitmap.UnlockBits(bd);
		}

	}
}
