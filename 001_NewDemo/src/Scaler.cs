using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Threading;

namespace NewDemo
{
	/// <summary>
	/// Масштабирует изображения.
	/// </summary>
	internal class Scaler
	{
		/// <summary>
		/// This struct is passed by pointer to the native core, so the order and types of its
		/// fields are what the native side reads; reordering them changes its meaning.
		/// </summary>
		private struct Parameters					// параметры масштабирования
		{
			public int SourceWidth;					// ширина исходной области
			public int SourceHeight;				// высота ...
			public int SourceStride;				// шаг исходного изображения, байт
			public int SourceBytesPerPixel;			// количество байт на пиксель

			public int TargetWidth;					// ширина результирующего изображения
			public int TargetHeight;				// высота ...
			public int TargetStride;				// шаг результирующего изображения, байт
		}
		private class Slice							// диапазон обработки по вертикали
		{
			unsafe private Parameters* parameters;
			private int ySourceStart;
			private int ySourceStop;
			unsafe private void* source;			// указатель на начало области исходных данных
			unsafe private void* target;			// указатель на начало области результирующего изображения
			private ManualResetEvent done;

			unsafe private Slice(Parameters* parameters, int ySourceStart, int ySourceStop, void* source, void* target)
			{
				this.parameters = parameters;
				this.ySourceStart = ySourceStart;
				this.ySourceStop = ySourceStop;
				this.source = source;
				this.target = target;
			}
			unsafe private void Process(Object state)
			{
				Scaler.Process(parameters, ySourceStart, ySourceStop, source, target);
				done.Set();
			}

			/// <summary>
			/// Обрабатывает указанную область исходного изображения, размещая его в виде масштабированного изображения по указанному адресу.
			/// </summary>
			/// <param name="parameters">Параметры масштабирования.</param>
			/// <param name="processRect">Область масштабирования исходного изображения.</param>
			/// <param name="source">Указатель на начало исходных данных.</param>
			/// <param name="target">Указатель на область результирующего изображения.</param>
			unsafe public static void ProcessAll(Parameters* parameters, Rectangle processRect, void* source, void* target)
			{
				// One slice per processor; each slice covers rows [Height*i/n, Height*(i+1)/n) of
				// processRect, so the slices have no gaps or overlaps and the last one ends at
				// Height. With a height of 100 and 3 processors, the slices are 0-33, 33-66 and
				// 66-100.
				Slice[] slices = new Slice[Environment.ProcessorCount];
				for (int i = 0; i < slices.Length; i++)
				{
					// Row numbers are relative to processRect, because source already points at
					// its top-left pixel.
					slices[i] = new Slice(parameters, processRect.Height * i / slices.Length, processRect.Height * (i + 1) / slices.Length, source, target);
					slices[i].done = new ManualResetEvent(false);
					ThreadPool.QueueUserWorkItem(new WaitCallback(slices[i].Process));
				}
				// Waits for every slice before returning, because Apply unlocks the bitmaps and
				// writes the padding right after this call.
				for (int i = 0; i < slices.Length; i++)
				{
					slices[i].done.WaitOne();
					slices[i].done.Close();
				}
			}
		}

		/// <summary>
		/// Рамка вокруг обрабатываемого изображения.
		/// </summary>
		private const int sourceBorder = 4, targetBorder = 8;


		Bitmap scaled;

		/// <summary>
		/// Инициализирует алгоритм масштабирования.
		/// </summary>
		/// <param name="parameters">Параметры масштабирования.</param>
		[DllImport("fsscore.dll")]
		unsafe extern private static void Prepare(Parameters* parameters);

		/// <summary>
		/// Выполняет масштабирование указанного фрагмента исходного изображения.
		/// </summary>
		/// <param name="parameters">Параметры масштабирования.</param>
		/// <param name="ySourceStart">Первая строка обрабатываемого диапазона исходного изображения.</param>
		/// <param name="ySourceStop">Строка, следующая за последней строкой обрабатываемого диапазона.</param>
		/// <param name="source">Указатель на начало исходных данных.</param>
		/// <param name="target">Указатель на начало результирующих данных.</param>
		[DllImport("fsscore.dll")]
		unsafe extern private static void Process(Parameters* parameters, int ySourceStart, int ySourceStop, void* source, void* target);

		/// <summary>
		/// Освобождает ресурсы, занятые результирующим изображением.
		/// </summary>
		public void Release()
		{
			if (scaled != null)
			{
				scaled.Dispose();
				scaled = null;
			}
		}
		/// <summary>
		/// Применяет алгоритм масштабирования к указанному изображению, результат помещает в заданные <paramref name="target"/>.
		/// </summary>
		/// <param name="source">Источник масштабирования.</param>
		/// <param name="target">Результат масштабирования. Если изображение не задано, будет создано изображение в формате <see cref="PixelFormat.Format24bppRgb"/>.</param>
		/// <param name="sourceRect">Область источника, которую требуется масштабировать в указанное число пикселей выходного изображения.</param>
		/// <param name="targetSize">Требуемый размер результирующего изображения.</param>
		/// <param name="releaseSource">True: source будет уничтожено. False: не будет.</param>
		unsafe public void Apply(ref Bitmap source, ref Bitmap target, Rectangle sourceRect, Size targetSize, bool releaseSource)
		{
			// Widens the selection by up to sourceBorder source pixels on each side to give the
			// scaler context. The padding counts each missing source pixel as two target pixels.
			// For example, X = 3 gives 3 context pixels and 8 - 6 = 2 padding pixels.
			Rectangle processRect = sourceRect;
			// width of border around source 
			int leftBorder = targetBorder, rightBorder = targetBorder;
			if (processRect.X >= sourceBorder)
			{
				processRect.Width += sourceBorder; processRect.X -= sourceBorder;
				leftBorder = 0;
			}
			else
			if (processRect.X > 0)
			{
				processRect.Width += processRect.X;
				leftBorder -= 2 * processRect.X;
				processRect.X = 0;
			}
			// This is measured after the left side has been widened, so it is the number of source
			// pixels still to the right of processRect.
			if (source.Width - processRect.X - processRect.Width >= sourceBorder)
			{
				processRect.Width += sourceBorder;
				rightBorder = 0;
			}
			else
			if (source.Width - processRect.X - processRect.Width > 0)
			{
				// This is computed from the old width, so it has to come before Width is
				// reassigned.
				rightBorder -= 2 * (source.Width - processRect.X - processRect.Width);
				processRect.Width = source.Width - processRect.X;
			}

			// height of border around source 
			int topBorder = targetBorder, bottomBorder = targetBorder;
			if (processRect.Y >= sourceBorder)
			{
				processRect.Height += sourceBorder; processRect.Y -= sourceBorder;
				topBorder = 0;
			}
			else
			if (processRect.Y > 0)
			{
				processRect.Height += processRect.Y;
				topBorder -= 2 * processRect.Y;
				processRect.Y = 0;
			}
			if (source.Height - processRect.Y - processRect.Height >= sourceBorder)
			{
				processRect.Height += sourceBorder;
				bottomBorder = 0;
			}
			else
			if (source.Height - processRect.Y - processRect.Height > 0)
			{
				bottomBorder -= 2 * (source.Height - processRect.Y - processRect.Height);
				processRect.Height = source.Height - processRect.Y;
			}

			Parameters parameters = new Parameters();
			parameters.SourceWidth = processRect.Width;
			parameters.SourceHeight = processRect.Height;

			// The output grows by the same ratio as the widened area. With a 100-pixel selection,
			// a 200-pixel target and a 108-pixel widened area, the output is 216 pixels.
			parameters.TargetWidth = (int)Math.Round(targetSize.Width * (double)processRect.Width / sourceRect.Width);
			parameters.TargetHeight = (int)Math.Round(targetSize.Height * (double)processRect.Height / sourceRect.Height);

			// 24 bits gives 3 bytes per pixel and 32 bits gives 4.
			parameters.SourceBytesPerPixel = Image.GetPixelFormatSize(source.PixelFormat) / 8;

			Prepare(&parameters);

			// The scaled bitmap is kept between calls and reallocated only when its size changes.
			// It is always 24bpp, which the 3-byte offsets below rely on.
			if (scaled == null || scaled.Width != parameters.TargetWidth + leftBorder + rightBorder || scaled.Height != parameters.TargetHeight + topBorder + bottomBorder)
			{
				if (scaled != null)
				{
					scaled.Dispose();
					scaled = null;
				}
				scaled = new Bitmap(parameters.TargetWidth + leftBorder + rightBorder, parameters.TargetHeight + topBorder + bottomBorder, PixelFormat.Format24bppRgb);
			}

			BitmapData sourceData = source.LockBits(new Rectangle(0, 0, source.Width, source.Height), ImageLockMode.ReadOnly, source.PixelFormat);
			BitmapData scaledData = scaled.LockBits(new Rectangle(0, 0, scaled.Width, scaled.Height), ImageLockMode.ReadWrite, scaled.PixelFormat);

			parameters.SourceStride = sourceData.Stride;
			parameters.TargetStride = scaledData.Stride;

			// Configure the source pointer to point to the exact spot from which reading begins, and configure the target pointer to take into account the border width.
			byte* src = (byte*)sourceData.Scan0.ToPointer(), targ = (byte*)scaledData.Scan0.ToPointer();
			// The target pointer skips the left and top padding, 3 bytes per pixel, so the scaler
			// writes only the inner area.
			Slice.ProcessAll(&parameters, processRect, src + processRect.X * parameters.SourceBytesPerPixel + processRect.Y * parameters.SourceStride, targ + leftBorder * 3 + topBorder * scaledData.Stride);

			// construct a border around the image
			for (int i = topBorder; i < parameters.TargetHeight + topBorder; i++)
			{
				// left
				for (int j = 0; j < leftBorder * 3; j++)
					*(targ + i * parameters.TargetStride + leftBorder * 3 - 1 - j) = *(targ + i * parameters.TargetStride + leftBorder * 3 + 2 - j);

				// right
				for (int j = 0; j < rightBorder * 3; j++)
					*(targ + i * parameters.TargetStride + (parameters.TargetWidth + leftBorder) * 3 + j) = *(targ + i * parameters.TargetStride + (parameters.TargetWidth + leftBorder - 1) * 3 + j);
			}
			// Top padding rows copy the first scaled row, including its already filled side
			// padding, so each corner repeats the corner pixel.
			for (int i = 0; i < scaled.Width * 3; i++)
			{
				byte value = *(targ + topBorder * parameters.TargetStride + i);
				for (int j = 0; j < topBorder; j++)
				{
					*(targ + j * parameters.TargetStride + i) = value;
				}
			}
			// Bottom padding rows repeat the last scaled row the same way.
			for (int i = 0; i < scaled.Width * 3; i++)
			{
				byte value = *(targ + (parameters.TargetHeight + topBorder - 1) * parameters.TargetStride + i);
				for (int j = 0; j < bottomBorder; j++)
				{
					*(targ + (parameters.TargetHeight + topBorder + j) * parameters.TargetStride + i) = value;
				}
			}

			// Both bitmaps are unlocked before source can be disposed and before scaled is drawn.
			scaled.UnlockBits(scaledData);
			source.UnlockBits(sourceData);

			// Disposal happens only after UnlockBits, and the caller's variable is set to null
			// through ref.
			if (releaseSource)
			{
				source.Dispose();
				source = null;
			}
			// An existing target is reused as is; only its top-left targetSize area is drawn.
			if (target == null)
			{
				target = new Bitmap(targetSize.Width, targetSize.Height, PixelFormat.Format24bppRgb);
			}
			using (Graphics g = Graphics.FromImage(target))
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				// Crops the padding and the context from every side and resamples what is left,
				// sourceRect, to exactly targetSize, absorbing the rounding of TargetWidth and
				// TargetHeight.
				double scaleX = (double)parameters.TargetWidth / processRect.Width, scaleY = (double)parameters.TargetHeight / processRect.Height;
				g.DrawImage(scaled, new RectangleF(0, 0, targetSize.Width, targetSize.Height),
					new RectangleF((float)(leftBorder + (sourceRect.X - processRect.X) * scaleX), (float)(topBorder + (sourceRect.Y - processRect.Y) * scaleY),
						(float)(sourceRect.Width * scaleX), (float)(sourceRect.Height * scaleY)),
					GraphicsUnit.Pixel);
			}
		}
	}
}
