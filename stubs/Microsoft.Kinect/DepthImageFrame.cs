// Stand-in for the Kinect for Windows SDK's Microsoft.Kinect assembly: made-up depth frames of a far
// wall and a nearer object (player index 1) that moves across it from frame to frame.
using System;

namespace Microsoft.Kinect
{
    public class DepthImageFrameReadyEventArgs : EventArgs
    {
        private readonly KinectSensor sensor;
        private readonly DepthImageFrame frame;

        internal DepthImageFrameReadyEventArgs(KinectSensor sensor, DepthImageFrame frame)
        {
            this.sensor = sensor;
            this.frame = frame;
        }

        // Null once a newer frame has replaced this one.
        public DepthImageFrame OpenDepthImageFrame()
        {
            return sensor.LatestFrame == frame ? frame : null;
        }
    }

    public class DepthImageFrame : IDisposable
    {
        public const int PlayerIndexBitmaskWidth = 3;

        private const int WallDepth = 3000, ObjectDepth = 1200, ObjectSize = 60;

        private readonly short[] pixelData;

        internal DepthImageFrame(int frameNumber)
        {
            pixelData = new short[Width * Height];
            int left = frameNumber * 4 % Width;
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    bool inObject = (x - left + Width) % Width < ObjectSize && Math.Abs(y - Height / 2) < ObjectSize / 2;
                    int sample = inObject ? ObjectDepth << PlayerIndexBitmaskWidth | 1 : WallDepth << PlayerIndexBitmaskWidth;
                    pixelData[x + y * Width] = (short)sample;
                }
            }
        }

        public int Width { get { return 320; } }

        public int Height { get { return 240; } }

        public int BytesPerPixel { get { return 2; } }

        public int PixelDataLength { get { return pixelData.Length; } }

        public void CopyPixelDataTo(short[] pixelData)
        {
            Array.Copy(this.pixelData, pixelData, this.pixelData.Length);
        }

        // The pixel data here is managed memory: there is no device buffer to hand back.
        public void Dispose()
        {
        }
    }
}
