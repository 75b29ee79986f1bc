/*
 * Blurs a packed 3-byte-per-pixel image in place with a box filter of fractional radius, in the
 * pass order Y, X, Y, X. Process splits each pass into strips, one per pooled Processor, and
 * queues them on the thread pool. It waits on every Done event before the next pass re-initializes
 * the same objects, because each pass reads the previous pass's output. A worker copies one line
 * into its own buffer and filters each channel from that copy back into the image.
 */
using System;
using System.Linq;
using System.Threading;
using NewDemo.Utility;

namespace NewDemo
{
    public static class Blur
    {
        class Processor
        {
            private unsafe byte* pixels;
            private int Start;
            private int End;
            private int width;
            private int height;
            private int wholePixels;
            private int partialPixel;
            private int iSumFactor;
            private int iSumShift;
            private byte[] buffer;
            private static unsafe void copy3(byte* source, byte* target, int sourceStep, int count)
            {
                // The loop already moves two bytes inside each pixel, so the step shrinks by 2 to
                // reach the next pixel's first byte. A step of 3 copies a row, and 3*width gathers
                // a column.
                sourceStep -= 2;
                for (int i = 0; i < count; i++)
                {
                    *target = *source;
                    source++;
                    target++;
                    *target = *source;
                    source++;
                    target++;
                    *target = *source;
                    source += sourceStep;
                    target++;
                }
            }
            public unsafe void initialize(byte* pixels, int Start, int End, int width, int height, int wholePixels, int partialPixel)
            {
                this.pixels = pixels;
                this.Start = Start;
                this.End = End;
                this.width = width;
                this.height = height;
                this.wholePixels = wholePixels;
                this.partialPixel = partialPixel;
                int maxLength = Math.Max(width, height) * 3;
                if (buffer == null || buffer.Length < maxLength)
                {
                    buffer = new byte[maxLength];
                }
                // The scale is one over the window weight: for range 3, wholePixels 1 and
                // partialPixel 128 give 256/1024, a four-pixel window. The resulting factor and
                // shift apply the scale as (sum*factor)>>shift.
                DoItWithInt.Multiply(256.0 / (256 + (wholePixels * 256 + partialPixel) * 2), (wholePixels * 2 + 3) * 255, out iSumFactor, out iSumShift);
                // Reset here so that Process's wait returns only after the newly queued pass sets
                // it.
                Done.Reset();
            }
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public unsafe void BlurX(object state)
            {
                fixed (byte* buffer = this.buffer)
                {
                    for (int y = Start; y < End; y++)
                    {
                        byte* linePtr = pixels + (y * width) * 3;
                        // Reads come from this copy while writes go to the image, so values
                        // already overwritten never feed later outputs.
                        copy3(linePtr, buffer, 3, width);
                        for (int ch = 0; ch <= 2; ch++)
                        {
                            blur3Ch(buffer, linePtr, width, ch, 3, wholePixels, partialPixel, iSumFactor, iSumShift);
                            linePtr++;
                        }
                    }
                }
                Done.Set();
            }
            public unsafe void BlurY(object state)
            {
                fixed (byte* buffer = this.buffer)
                {
                    for (int x = Start; x < End; x++)
                    {
                        byte* columnPtr = pixels + x * 3;
                        copy3(columnPtr, buffer, 3 * width, height);
                        for (int ch = 0; ch <= 2; ch++)
                        {
                            // A pitch of width*3 moves the output down one row per sample, where
                            // BlurX uses 3. The pointer increment selects the next channel.
                            blur3Ch(buffer, columnPtr, height, ch, width * 3, wholePixels, partialPixel, iSumFactor, iSumShift);
                            columnPtr++;
                        }
                    }
                }
                Done.Set();
            }
            /// <summary>
            /// Between outputs, sum holds 2*wholePixels+2 whole samples. For each output, the
            /// leaving sample is swapped for partialPixel/256 of the leaving and entering samples.
            /// Indices past either end mirror back (-1 reads 0, count reads count-1). The index
            /// arithmetic assumes count is at least 2*wholePixels+2.
            /// </summary>
            private static unsafe void blur3Ch(byte* source, byte* target, int count, int ch, int targetPitch, int wholePixels, int partialPixel, int sumFactor, int sumShift)
            {
                int sum = 0;
                // The first window covers samples -wholePixels-1 to wholePixels, which after
                // mirroring are 0 to wholePixels, each counted twice.
                for (int i = 0; i <= wholePixels; i++)
                {
                    sum += source[ch + i * 3] * 2;
                }
                byte* outPtr = source + ch + (wholePixels + 1) * 3;
                byte* inPtr = source + ch + wholePixels * 3;
                for (int j = 0; j <= wholePixels; j++)
                {
                    int rout = *inPtr;
                    inPtr -= 3;
                    int rin = *outPtr;
                    outPtr += 3;

                    // For example, partialPixel 128 with rin 100 and rout 200 gives 150.
                    int newOut = ((rin + rout) * partialPixel) >> 8;
                    sum += newOut - rout;
                    *target = (byte)((sum * sumFactor) >> sumShift);
                    target += targetPitch;
                    // Makes rin whole and drops rout, which restores the 2*wholePixels+2
                    // invariant.
                    sum += rin - newOut;
                }
                // For the interior, the entering sample starts at index 2*wholePixels+2 and the
                // leaving sample starts at 0.
                outPtr = source + ch + (wholePixels + 1) * 6;
                inPtr = source + ch;
                for (int i = wholePixels + 1; i <= count - wholePixels - 2; i++)
                {
                    int rout = *inPtr;
                    inPtr += 3;
                    int rin = *outPtr;
                    outPtr += 3;

                    int newOut = ((rin + rout) * partialPixel) >> 8;
                    sum += newOut - rout;
                    *target = (byte)((sum * sumFactor) >> sumShift);
                    target += targetPitch;
                    sum += rin - newOut;
                }
                // The entering sample mirrors back from count-1, so outPtr walks backwards.
                outPtr = source + ch + (count - 1) * 3;
                inPtr = source + ch + (count - (2 * wholePixels + 2)) * 3;
                for (int i = count - wholePixels - 1; i <= count - 1; i++)
                {
                    int rout = *inPtr;
                    inPtr += 3;
                    int rin = *outPtr;
                    outPtr -= 3;

                    int newOut = ((rin + rout) * partialPixel) >> 8;
                    sum += newOut - rout;
                    *target = (byte)((sum * sumFactor) >> sumShift);
                    target += targetPitch;
                    sum += rin - newOut;
                }
            }
        }

        static Blur()
        {
            processors = new Processor[Environment.ProcessorCount];
            for (int i = 0; i < processors.Length; i++)
                processors[i] = new Processor();
        }

        private static Processor[] processors;
        /// <summary>
        /// Serializes calls, because every caller shares the same Processor objects and buffers.
        /// </summary>
        private static object Lock = new object();
        public static unsafe void Process(QImage image, double range)
        {
            // Half the range is the radius on each side: range 3 gives wholePixels 1 and
            // partialPixel 128.
            int wholePixels = (int)(range * 0.5);
            int partialPixel = (int)(((range * 0.5) - wholePixels) * 256);
            lock (Lock)
            {
                fixed (byte* pixels = image.pixels)
                {
                    for (int i = 0; i < processors.Length; i++)
                    {
                        // Width 10 over 4 processors gives strips 0-2, 2-5, 5-7 and 7-10, which
                        // cover every column without overlap.
                        processors[i].initialize(pixels, image.width * i / processors.Length, image.width * (i + 1) / processors.Length, image.width, image.height, wholePixels, partialPixel);
                        ThreadPool.QueueUserWorkItem(processors[i].BlurY);
                    }
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].Done.WaitOne();
                    }
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].initialize(pixels, image.height * i / processors.Length, image.height * (i + 1) / processors.Length, image.width, image.height, wholePixels, partialPixel);
                        ThreadPool.QueueUserWorkItem(processors[i].BlurX);
                    }
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].Done.WaitOne();
                    }
                    // The second Y and X passes filter the already blurred image again.
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].initialize(pixels, image.width * i / processors.Length, image.width * (i + 1) / processors.Length, image.width, image.height, wholePixels, partialPixel);
                        ThreadPool.QueueUserWorkItem(processors[i].BlurY);
                    }
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].Done.WaitOne();
                    }
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].initialize(pixels, image.height * i / processors.Length, image.height * (i + 1) / processors.Length, image.width, image.height, wholePixels, partialPixel);
                        ThreadPool.QueueUserWorkItem(processors[i].BlurX);
                    }
                    for (int i = 0; i < processors.Length; i++)
                    {
                        processors[i].Done.WaitOne();
                    }
                }
            }
        }
    }
}
