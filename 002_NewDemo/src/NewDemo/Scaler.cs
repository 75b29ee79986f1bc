/*
 * Wraps native scaling routines: a sequential Parameters block describing source and target
 * bitmaps is passed by pointer, and Slice splits the rows into one band per processor, runs the
 * native Process for each band on the thread pool, and waits for all of them. Release disposes the
 * stored scaled bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace NewDemo
{
    class Scaler
    {
        /// <summary>
        /// Sequential layout keeps the fields in declaration order, which the native routines read
        /// through the pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Parameters
        {
            public int SourceWidth;       // The width of the source image in pixels.
            public int SourceHeight;
            public int SourceStride;      // The distance - in bytes - between two consecutive lines in the source image's bitmap.
            public int SourceBytesPerPixel;
            public int TargetWidth;
            public int TargetHeight;
            public int TargetStride;
        }

        [DllImport("fsscore.dll")]
        private static extern unsafe void Prepare(Parameters* parameters);

        [DllImport("fsscore.dll")]
        private static extern unsafe void Process(Parameters* parameters, int ySourceStart, int ySourceStop, void* source, void* target);

        private class Slice
        {
            unsafe Parameters* parameters;
            int ySourceStart;
            int ySourceStop;
            unsafe void* source;
            unsafe void* target;
            ManualResetEvent done;

            private unsafe Slice(Parameters* parameters, int ySourceStart, int ySourceStop, void* source, void* target)
            {
                this.parameters = parameters;
                this.ySourceStart = ySourceStart;
                this.ySourceStop = ySourceStop;
                this.source = source;
                this.target = target;
            }

            unsafe void Process(object state)
            {
                Scaler.Process(this.parameters, this.ySourceStart, this.ySourceStop, this.source, this.target);
                this.done.Set();
            }

            /// <summary>
            /// Rows are split from Height*i/n up to Height*(i+1)/n; with height 1000 and 3
            /// processors the bands are 0-333, 333-666 and 666-1000, contiguous and ending exactly
            /// at Height. Every slice shares the same parameters and buffers.
            /// </summary>
            public static unsafe void ProcessAll(Parameters* parameters, Rectangle processRect, void* source, void* target)
            {
                Slice[] slices = new Slice[Environment.ProcessorCount];
                for (int i = 0; i < slices.Length; i++)
                {
                    slices[i] = new Slice(parameters, processRect.Height * i / slices.Length, processRect.Height * (i + 1) / slices.Length, source, target);
                    // The event is assigned before the work is queued, since Process calls Set on
                    // it.
                    slices[i].done = new ManualResetEvent(false);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(slices[i].Process));
                }
                // ProcessAll returns only after every slice has signalled, and it closes each
                // event once that slice is done.
                for (int i = 0; i < slices.Length; i++)
                {
                    slices[i].done.WaitOne();
                    slices[i].done.Close();
                }
            }
        }

        public void Release()
        {
            // Nulling the field makes repeated calls do nothing.
            if (this.scaled != null)
            {
                this.scaled.Dispose();
                this.scaled = null;
            }
        }

        const int sourceBorder = 4;
        const int targetBorder = 8;
        private Bitmap scaled;
    }
}
