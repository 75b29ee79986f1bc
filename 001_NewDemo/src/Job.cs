using System.Drawing;
using System.Drawing.Imaging;

namespace NewDemo
{
	/// <summary>
	/// Описывает текущее задание на масштабирование.
	/// </summary>
	public static class Job
	{
		/// <summary>
		/// Минимальная допустимая сторона входного/выходного изображения.
		/// </summary>
		public const int MinSize = 10;
		/// <summary>
		/// Максимальная допустимая сторона входного/выходного изображения.
		/// </summary>
		public const int MaxSize = 40000;
		/// <summary>
		/// Минимальное маштабирование в процентах.
		/// </summary>
		public const int MinScalingPercent = 50;
		/// <summary>
		/// Максимальное маштабирование в процентах.
		/// </summary>
		public const int MaxScalingPercent = 400;

		/// <summary>
		/// Область входного изображения для масштабирования.
		/// </summary>
		public static Rectangle Selection;
		/// <summary>
		/// Размеры выходной области.
		/// </summary>
		public static Size TargetSize;
		/// <summary>
		/// Коэффициент масштабирования.
		/// </summary>
		public static double ScalingFactor;

		/// <summary>
		/// Путь к текущему входному изображению. Если изображения нет, то пустая строка, либо null.
		/// </summary>
		public static string InputImagePath
		{
			get;
			private set;
		}
		/// <summary>
		/// Входное изображение.
		/// </summary>
		public static Bitmap InputImage
		{
			get;
			private set;
		}
		/// <summary>
		/// Проверяет, поддерживается ли указанное изображение.
		/// </summary>
		/// <param name="image">Проверяемое изображение.</param>
		/// <returns>True, если представленное изображение поддерживается.</returns>
		public static bool IsCompatibleImage(Bitmap image)
		{
			// Only 24- and 32-bit RGB layouts are accepted, so the bytes per pixel derived from
			// the pixel format is 3 or 4; any other format, including indexed ones, returns false.
			switch (image.PixelFormat)
			{
				case PixelFormat.Format24bppRgb:
				case PixelFormat.Format32bppRgb:
				case PixelFormat.Format32bppPArgb:
				case PixelFormat.Format32bppArgb:
					return true;
			}
			return false;
		}
		/// <summary>
		/// Устанавливает входное изображение.
		/// </summary>
		/// <param name="image">Изображение.</param>
		/// <param name="imagePath">Путь к изображению.</param>
		public static void setInputImage(Bitmap image, string imagePath)
		{
			// The old bitmap is disposed here, so the caller hands over ownership of image and
			// must not dispose it.
			if (InputImage != null)
			{
				// The bitmap is disposed under its lock, so it is not disposed while a thread that
				// holds the lock is still using it.
				lock (InputImage) { InputImage.Dispose(); }
			}
			InputImage = image;
			InputImagePath = imagePath;
		}
		/// <summary>
		/// Освобождает все занятые ресурсы.
		/// </summary>
		public static void ReleaseAll()
		{
			if (InputImage != null)
			{
				// Disposes under the lock, as in setInputImage.
				lock (InputImage) { InputImage.Dispose(); }
				InputImage = null;
			}
		}

	}
}
