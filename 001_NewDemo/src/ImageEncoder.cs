using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing;

namespace NewDemo
{
	/// <summary>
	/// Позволяет перекодировать изображение в определённый формат файла.
	/// </summary>
	internal class ImageEncoder
	{
		static ImageCodecInfo[] encoders;						// Список имеющихся кодировщиков.
		static Dictionary<ImageFormat, EncoderParameters> parameters;	// Параметры кодирования для нужных форматов.

		static ImageEncoder()
		{
			// Encoders are listed once, when the type is initialized.
			encoders = ImageCodecInfo.GetImageEncoders();

			// Создаём параметры кодирвсаня для формата JPEG: высокое качество
			parameters = new Dictionary<ImageFormat, EncoderParameters>();
			EncoderParameters jpgparam = new EncoderParameters(1);
			// Quality is on a 0-100 scale.
			jpgparam.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
			parameters.Add(ImageFormat.Jpeg, jpgparam);

			// Создаём параметры кодирвсаня для формата TIFF: без сжатия
			EncoderParameters tiffparam = new EncoderParameters(1);
			tiffparam.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionNone);
			parameters.Add(ImageFormat.Tiff, tiffparam);
		}
		/// <summary>
		/// Возвращает кодировщик указанного формата, либо null.
		/// </summary>
		/// <param name="format">Формат изображений.</param>
		/// <returns>Кодировщик для <paramref name="format"/>, либо null.</returns>
		private static ImageCodecInfo getEncoder(ImageFormat format)
		{
			foreach (ImageCodecInfo info in encoders)
			{
				// An encoder matches when its FormatID equals the format's Guid.
				if (info.FormatID == format.Guid)
					return info;
			}
			return null;
		}

		/// <summary>
		/// Обеспечивает правильность расширения указанного имени файла для указанного формата файла.
		/// </summary>
		/// <param name="extension">Расширение файла.</param>
		/// <param name="format">Формат файла.</param>
		public static void CorrectExtension(ref string extension, ImageFormat format)
		{
			ImageCodecInfo info = getEncoder(format);
			// Formats with no encoder leave extension unchanged.
			if (info != null)
			{
				// Both strings are wrapped in semicolons so that only whole entries match.
				// extension is expected to carry its leading dot, because the pattern is "*" +
				// extension.
				string extList = string.Format(";{0};", info.FilenameExtension.ToLower());
				string ext = string.Format(";*{0};", extension.ToLower());
				if (extList.IndexOf(ext) < 0)
				{
					// The first listed extension is used with its leading '*' removed, so
					// "*.JPG;*.JPEG" gives ".jpg".
					extension = info.FilenameExtension.Split(';')[0].Substring(1).ToLower();
				}
			}
		}

		/// <summary>
		/// Сохраняет указанное изображение в формате <paramref name="format"/> по указанному пути.
		/// </summary>
		/// <param name="image">Координируемое изображение.</param>
		/// <param name="filePath">Путь к файлу для сохранения результата.</param>
		/// <param name="format">Формат выходного файла.</param>
		public static void Save(Image image, string filePath, ImageFormat format)
		{
			// Only JPEG and TIFF have stored parameters; other formats are saved with Image.Save
			// defaults.
			if (parameters.ContainsKey(format))
			{
				ImageCodecInfo encoder = getEncoder(format);
				if (encoder != null)
				{
					image.Save(filePath, encoder, parameters[format]);
				}
			}
			else
				image.Save(filePath, format);
		}
	}
}
