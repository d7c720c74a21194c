using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Kinect;

namespace WPFDepth
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private KinectSensor sensor;

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // init of the Kinect and camera views
            sensor = KinectSensor.KinectSensors[0];
            sensor.DepthStream.Enable(DepthImageFormat.Resolution320x240Fps30);

            // add an eventhandler to the depthframeready event in order to receive frames
            // (removing the one an earlier click added, so that each frame is handled once)
            sensor.DepthFrameReady -= DepthFrameReady;
            sensor.DepthFrameReady +=new EventHandler<DepthImageFrameReadyEventArgs>(DepthFrameReady);
            sensor.Start();
        }

        private void DepthFrameReady(object sender, DepthImageFrameReadyEventArgs e)
        {
            // attempt to open next frame
            DepthImageFrame imageFrame = e.OpenDepthImageFrame();
            // OpenDepthImageFrame returns null when the frame is no longer available, so that
            // frame is skipped.
            if (imageFrame != null)
            {
                image1.Source = DepthToBitmapSource(imageFrame);
                imageFrame.Dispose();
            }
        }

        private int getValue(DepthImageFrame imageFrame, int x, int y) {
            short[] rawDepthData = new short[imageFrame.PixelDataLength];
            imageFrame.CopyPixelDataTo(rawDepthData);

            // Shifting right by PlayerIndexBitmaskWidth drops the player-index bits and leaves the
            // depth value; the ushort cast keeps the shift from carrying the sign bit.
            return ((ushort)rawDepthData[x + y * imageFrame.Width] >> DepthImageFrame.PlayerIndexBitmaskWidth);
        }

        private BitmapSource DepthToBitmapSource(DepthImageFrame imageFrame)
        {
            short[] rawDepthData = new short[imageFrame.PixelDataLength];
            imageFrame.CopyPixelDataTo(rawDepthData);

            // Gray16 reads each 16-bit sample as brightness, so the raw depth value (with
            // player-index bits in the low bits) shows directly as gray; nearer surfaces look
            // darker. Stride is Width * BytesPerPixel, e.g. 320 * 2 = 640 bytes per row.
            return BitmapSource.Create(imageFrame.Width, imageFrame.Height, 96, 96, PixelFormats.Gray16, null, rawDepthData, imageFrame.Width * imageFrame.BytesPerPixel);

        }
    }
}
