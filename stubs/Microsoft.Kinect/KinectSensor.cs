// Stand-in for the Kinect for Windows SDK's Microsoft.Kinect assembly: a Kinect is a device, so this
// lists one made-up sensor whose depth stream makes up a moving scene (see DepthImageFrame.cs).
using System;
using System.Collections.ObjectModel;
using System.Threading;

namespace Microsoft.Kinect
{
    public enum DepthImageFormat
    {
        Resolution320x240Fps30
    }

    public class DepthImageStream
    {
        internal volatile bool IsEnabled;

        public void Enable(DepthImageFormat format)
        {
            IsEnabled = true;
        }
    }

    public class KinectSensor
    {
        public static ReadOnlyCollection<KinectSensor> KinectSensors { get; } =
            new ReadOnlyCollection<KinectSensor>(new[] { new KinectSensor() });

        public DepthImageStream DepthStream { get; } = new DepthImageStream();

        public event EventHandler<DepthImageFrameReadyEventArgs> DepthFrameReady;

        internal volatile DepthImageFrame LatestFrame;

        private Timer timer;
        private SynchronizationContext context;
        private int frameNumber;

        // Raises DepthFrameReady about 30 times a second on the context that was current here.
        public void Start()
        {
            if (timer != null)
            {
                return;
            }
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            timer = new Timer(Tick, null, 0, 1000 / 30);
        }

        private void Tick(object state)
        {
            if (!DepthStream.IsEnabled)
            {
                return;
            }
            DepthImageFrame frame = new DepthImageFrame(Interlocked.Increment(ref frameNumber));
            LatestFrame = frame;
            context.Post(_ => DepthFrameReady?.Invoke(this, new DepthImageFrameReadyEventArgs(this, frame)), null);
        }
    }
}
