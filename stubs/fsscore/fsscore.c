/*
 * Stand-in for the missing native scaling core (fsscore.dll), which the project
 * does not hold and which can't be had. Scaler.cs calls it; this one scales by
 * plain bilinear interpolation. Built into libfsscore.so beside the program,
 * where Mono finds it for "fsscore.dll".
 */

typedef struct
{
	int SourceWidth;
	int SourceHeight;
	int SourceStride;
	int SourceBytesPerPixel;
	int TargetWidth;
	int TargetHeight;
	int TargetStride;
} Parameters;

void Prepare(Parameters *parameters)
{
	(void)parameters;
}

static double sourcePosition(int target, int targetSize, int sourceSize)
{
	double position = (target + 0.5) * sourceSize / targetSize - 0.5;
	if (position < 0)
		return 0;
	if (position > sourceSize - 1)
		return sourceSize - 1;
	return position;
}

/* Fills the target rows that belong to source rows [ySourceStart, ySourceStop). */
void Process(Parameters *p, int ySourceStart, int ySourceStop, unsigned char *source, unsigned char *target)
{
	int yStart = (int)((long long)ySourceStart * p->TargetHeight / p->SourceHeight);
	int yStop = (int)((long long)ySourceStop * p->TargetHeight / p->SourceHeight);
	for (int y = yStart; y < yStop; y++)
	{
		double sy = sourcePosition(y, p->TargetHeight, p->SourceHeight);
		int y0 = (int)sy;
		int y1 = y0 + 1 < p->SourceHeight ? y0 + 1 : y0;
		double fy = sy - y0;
		unsigned char *row0 = source + (long long)y0 * p->SourceStride;
		unsigned char *row1 = source + (long long)y1 * p->SourceStride;
		unsigned char *out = target + (long long)y * p->TargetStride;
		for (int x = 0; x < p->TargetWidth; x++)
		{
			double sx = sourcePosition(x, p->TargetWidth, p->SourceWidth);
			int x0 = (int)sx;
			int x1 = x0 + 1 < p->SourceWidth ? x0 + 1 : x0;
			double fx = sx - x0;
			int b0 = x0 * p->SourceBytesPerPixel, b1 = x1 * p->SourceBytesPerPixel;
			for (int c = 0; c < 3; c++)
			{
				double top = row0[b0 + c] * (1 - fx) + row0[b1 + c] * fx;
				double bottom = row1[b0 + c] * (1 - fx) + row1[b1 + c] * fx;
				out[x * 3 + c] = (unsigned char)(top * (1 - fy) + bottom * fy + 0.5);
			}
		}
	}
}
