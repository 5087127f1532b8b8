/*
 * Shows a small on-screen indicator window whose icon and level bar come from numeric codes, plus
 * a looping frame animation and an option to keep the window off the taskbar. Callers first pass
 * the audio or video maximum and current level to SetLevel, which stores them in shared fields.
 * They then pass a code to SetBitmap, which picks the icon brush for Windbmp and, for brightness
 * and volume-on, a bar brush for Level from those stored levels. So SetLevel has to run before
 * SetBitmap for the bar to match. play and stop start and halt a 40 ms timer that steps RocketHot
 * through 57 frames, and assigning bNotShowIconTaskBar starts a 1 ms timer that retries until the
 * window can be turned into a tool window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Interop;

namespace WpfApplication1Anima
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Index that GetWindowLong and SetWindowLong take to read and write a window's extended
        /// style bits; NotShowTaskBarTick uses it together with WS_EX_TOOLWINDOW.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_DLGMODALFRAME = 0x00000001;
        /// <summary>
        /// Extended style that makes Windows treat the window as a tool window, which the taskbar
        /// does not list; NotShowTaskBarTick ORs it into the existing style instead of replacing
        /// the style.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_ICONIC = 0x20000000;
        /// <summary>
        /// SetWindowPos option bits meant to be combined with bitwise OR, for example SWP_NOSIZE |
        /// SWP_NOMOVE | SWP_NOZORDER | SWP_FRAMECHANGED = 0x0027, which keeps size, position and
        /// stacking order but has Windows redraw the frame after a style change.
        /// </summary>
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_FRAMECHANGED = 0x0020;
        /// <summary>
        /// Message number for SendMessage that sets a window's small or large icon, chosen by
        /// wParam.
        /// </summary>
        private const uint WM_SETICON = 0x0080;

        //Quiet operation of memory
        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

        /// <summary>
        /// Returns the 32-bit window value selected by index, here the extended style, as an int so
        /// style bits can be OR-ed straight into it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Replaces the whole value selected by index with newStyle, so callers must merge with the
        /// value GetWindowLong returned first, or they clear every other style bit.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        /// <summary>
        /// Moves, resizes or restacks a window; the parts of x, y, width, height and
        /// hwndInsertAfter that the SWP_ flags mask out are ignored.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(
     IntPtr hwnd,
     IntPtr hwndInsertAfter,
     int x,
     int y,
     int width,
     int height,
     uint flags);

        /// <summary>
        /// Special insert-after handle for SetWindowPos that places a window above all non-topmost
        /// windows without making it topmost.
        /// </summary>
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// Sends a message to a window's procedure and waits until that window has handled it
        /// before returning its result.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Each member's value is a code that callers pass to SetBitmap as a ulong; the switch
        /// there casts and matches these exact numbers, so changing a value changes which code
        /// selects which image.
        /// </summary>
        private enum EUINAME
        {
            IDB_BRIGHTNESS = 133,
            IDB_VOLUME_ON = 134,
            IDB_VOLUME_OFF = 135,
            IDB_WIRELESS_ON = 136,
            IDB_BLUETOOTH_ON = 137,
            IDB_WIRELESS_OFF = 138,
            IDB_INVERTER = 140,
            IDB_PLAYORPAUSE = 142,
            IDB_MEDIASTOP = 143,
            IDB_FASTREWIND = 144,
            IDB_FASTFORWARD = 145,
            IDB_BLUETOOTH_OFF = 152,
            IDB_CAMERA_ON = 173,
            IDB_CAMERA_OFF = 174,

            IDB_ALL_RF_ON = 201,
            IDB_ALL_RF_OFF = 202,
            IDB_TP_ON = 203,
            IDB_TP_OFF = 204,
            IDB_NONE = 205,
            IDB_ROCK = 206,
            IDB_POP = 207,
            IDB_DANCE = 208,
            IDB_CLASS = 209,
            IDB_ODD = 358,
            IDB_DISCRETE = 362,
            IDB_INTEGRATE = 363,
            IDB_APS_OFFCN = 449,
            IDB_APS_OFFEN = 450,
            IDB_APS_ONCN = 451,
            IDB_APS_ONEN = 452,
            IDB_CAPSLOCK_ON = 453,
            IDB_NUMBERLOCK_OFF = 454,
            IDB_NUMBERLOCK_ON = 455,
            IDB_CAPSLOCK_OFF = 456,
            IDB_MICCLOSE = 458,
            IDB_MICOPEN = 459,

            IDB_SMART_NORMAL = 1300,
            IDB_SMART_MUTE = 1301,
            IDB_SMART_DUST = 1302,
            IDB_SMART_PERFORMANCE = 1303,
            IDB_CABLE_AC = 2500,
            IDB_CABLE_DC = 2501,
            IDB_POWER_SAVER = 2502,
            IDB_POWER_BALANCE = 2503,
            IDB_POWER_HIGH = 2504,
            IDB_POWER_SUPER = 2505,
        }
        /// <summary>
        /// Frame number for RocketTick, kept in 1 through 57; play resets it to 1 and each tick
        /// advances it after drawing.
        /// </summary>
        private int n = 1;
        /// <summary>
        /// SetLevel is the only writer of the four level fields and SetBitmap the only reader. All
        /// start at 0, so before the first SetLevel call the brightness and volume cases match no
        /// bar size and leave Level empty.
        /// </summary>
        private int MaxVideoLevel = 0;
        private int MaxAudioLevel = 0;
        private int CurVideoLevel = 0;
        private int CurAudioLevel = 0;
        /// <summary>
        /// Drives the frame animation; its Tick handler is attached once in the constructor, and
        /// play and stop only start and halt it.
        /// </summary>
        private DispatcherTimer RocketTM = new DispatcherTimer();
        /// <summary>
        /// Started by the bNotShowIconTaskBar setter and stopped only by NotShowTaskBarTick once
        /// the taskbar change has gone through.
        /// </summary>
        private DispatcherTimer NotShowTaskBarTimer = new DispatcherTimer();

        /// <summary>
        /// One brush reused for every animation frame; RocketTick swaps its ImageSource instead of
        /// building a new brush.
        /// </summary>
        ImageBrush ImageRocketHot = new ImageBrush();

        ImageBrush ImageCamerOn = new ImageBrush();
        ImageBrush ImageCamerOff = new ImageBrush();
        ImageBrush ImageTouchpadOn = new ImageBrush();
        ImageBrush ImageTouchpadOff = new ImageBrush();
        /// <summary>
        /// In each level array the index equals the level. ImageLevel holds 0 to 10 and
        /// ImageLevel20 holds 0 to 20, but ImageLevel16 holds only 0 to 15, which is why the
        /// 16-step brightness case clamps with Math.Min.
        /// </summary>
        ImageBrush[] ImageLevel = new ImageBrush[11];
        ImageBrush[] ImageLevel16 = new ImageBrush[16];
        ImageBrush[] ImageLevel20 = new ImageBrush[21];
        ImageBrush ImageWinbmp = new ImageBrush();

        ImageBrush ImageBrightness = new ImageBrush();
        ImageBrush ImageVolumeOn = new ImageBrush();
        ImageBrush ImageVolumeOff = new ImageBrush();
        ImageBrush ImageWirelessOn = new ImageBrush();
        ImageBrush ImageWirelessOff = new ImageBrush();
        ImageBrush ImageBluetoothOn = new ImageBrush();
        ImageBrush ImageBluetoothOff = new ImageBrush();

        ImageBrush ImageCapslkOn = new ImageBrush();
        ImageBrush ImageCapslkOff = new ImageBrush();
        ImageBrush ImageNumlkOn = new ImageBrush();
        ImageBrush ImageNumlkOff = new ImageBrush();
        ImageBrush ImageMicOn = new ImageBrush();
        ImageBrush ImageMicOff = new ImageBrush();

        ImageBrush ImageInverter = new ImageBrush();
        ImageBrush ImageIntegrate = new ImageBrush();
        ImageBrush ImageDiscrete = new ImageBrush();
        ImageBrush ImageOdd = new ImageBrush();
        ImageBrush ImageMediaPlay = new ImageBrush();
        ImageBrush ImageFastForword = new ImageBrush();
        ImageBrush ImageFastBackword = new ImageBrush();
        ImageBrush ImageMediaStop = new ImageBrush();
        ImageBrush ImageMusicNone = new ImageBrush();
        ImageBrush ImageMusicPop = new ImageBrush();
        ImageBrush ImageMusicRock = new ImageBrush();
        ImageBrush ImageMusicClasic = new ImageBrush();
        ImageBrush ImageMusicDance = new ImageBrush();
        ImageBrush ImageAPSONCN = new ImageBrush();
        ImageBrush ImageAPSONEN = new ImageBrush();
        ImageBrush ImageAPSOFFCN = new ImageBrush();
        ImageBrush ImageAPSOFFEN = new ImageBrush();

        ImageBrush ImageSmartNoiseNormal = new ImageBrush();
        ImageBrush ImageSmartNoiseMute = new ImageBrush();
        ImageBrush ImageSmartNoiseDust = new ImageBrush();
        ImageBrush ImageSmartNoisePerf = new ImageBrush();

        ImageBrush ImagePowerSaver = new ImageBrush();
        ImageBrush ImagePowerHigh = new ImageBrush();
        ImageBrush ImagePowerSuper = new ImageBrush();
        ImageBrush ImagePowerBalance = new ImageBrush();
        ImageBrush ImagePowerOther = new ImageBrush();
       
        ImageBrush ImageCableAC = new ImageBrush();
        ImageBrush ImageCableDC = new ImageBrush();

        private ulong CurrentDisplayOSD = 0;
        private object lockThis = new object();
        private int size;
        private string sImagePath;
        private bool IsShow;

        public Window1()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();

            // The tick handler is attached once here, so repeated play and stop calls never add
            // duplicate handlers; 0.04 s gives 25 frames per second, and one 57-frame loop lasts
            // about 2.28 s.
            RocketTM.Tick += new EventHandler(RocketTick);
            RocketTM.Interval = TimeSpan.FromSeconds(0.04);
            // The fixed brushes load their bitmaps from pack URIs in this assembly's resource
            // folder; file names that contain spaces are part of the resource path and must match
            // exactly.
            ImageBrightness.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Brightness.png"));

            ImageCamerOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/cameraon.png"));
            ImageCamerOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/cameraoff.png"));
            ImageTouchpadOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Touchpadon.png"));
            ImageTouchpadOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Touchpadoff.png"));

            ImageVolumeOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Volumeon.png"));
            ImageVolumeOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Volumeoff.png"));
            ImageWirelessOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Wirelesson.png"));
            ImageWirelessOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Wirelessoff.png"));
            ImageBluetoothOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Bluetoothon.png"));
            ImageBluetoothOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Bluetoothoff.png"));

            ImageCapslkOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Capslkon.png"));
            ImageCapslkOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Capslkoff.png"));
            ImageNumlkOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Numlkon.png"));
            ImageNumlkOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Numlkoff.png"));
            ImageMicOn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Micon.png"));
            ImageMicOff.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Micoff.png"));

            ImageInverter.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Close the screenon.png"));
            ImageIntegrate.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Integrate.png"));
            ImageDiscrete.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Discrete.png"));
            ImageOdd.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Close the screenoff.png"));
            ImageMediaPlay.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Media player_playing.png"));
            ImageFastForword.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Media player_Fast forward.png"));
            ImageFastBackword.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Media player_rewind.png"));
            ImageMediaStop.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Media player_stop.png"));

            ImageMusicClasic.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/musicClasic.png"));
            ImageMusicPop.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/musicPop.png"));
            ImageMusicNone.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/musicNone.png"));
            ImageMusicRock.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/musicRock.png"));
            ImageMusicDance.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/musicDance.png"));

            ImageAPSONCN.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/APSONCN.png"));
            ImageAPSONEN.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/APSONEN.png"));
            ImageAPSOFFCN.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/APSOFFCN.png"));
            ImageAPSOFFEN.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/APSOFFEN.png"));
         
            ImageSmartNoiseNormal.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/SmartNoiseNormal.png"));
            ImageSmartNoiseMute.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/SmartNoiseMute.png"));
            ImageSmartNoiseDust.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/SmartNoiseDust.png"));
            ImageSmartNoisePerf.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/SmartNoisePerf.png"));
          
            ImagePowerBalance.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/PowerBalance.png"));
            ImagePowerHigh.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/PowerHigh.png"));
            ImagePowerSuper.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/PowerSuper.png"));
            ImagePowerSaver.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/PowerSaver.png"));
            ImageCableAC.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/AC.png"));
            ImageCableDC.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/DC.png"));

            // Array slots start out null, so every brush is created before its ImageSource is
            // assigned.
            ImageLevel[0] = new ImageBrush();
            ImageLevel[1] = new ImageBrush();
            ImageLevel[2] = new ImageBrush();
            ImageLevel[3] = new ImageBrush();
            ImageLevel[4] = new ImageBrush();
            ImageLevel[5] = new ImageBrush();
            ImageLevel[6] = new ImageBrush();
            ImageLevel[7] = new ImageBrush();
            ImageLevel[8] = new ImageBrush();
            ImageLevel[9] = new ImageBrush();
            ImageLevel[10] = new ImageBrush();

            ImageLevel[0].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress00.png"));
            ImageLevel[1].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress01.png"));
            ImageLevel[2].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress02.png"));
            ImageLevel[3].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress03.png"));
            ImageLevel[4].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress04.png"));
            ImageLevel[5].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress05.png"));
            ImageLevel[6].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress06.png"));
            ImageLevel[7].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress07.png"));
            ImageLevel[8].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress08.png"));
            ImageLevel[9].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress09.png"));
            ImageLevel[10].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress10.png"));


            // The 20-step bar reads its bitmaps from the progress20 subfolder; index 0 through 20
            // maps to progress00 through progress20.
            ImageLevel20[0] = new ImageBrush();
            ImageLevel20[1] = new ImageBrush();
            ImageLevel20[2] = new ImageBrush();
            ImageLevel20[3] = new ImageBrush();
            ImageLevel20[4] = new ImageBrush();
            ImageLevel20[5] = new ImageBrush();
            ImageLevel20[6] = new ImageBrush();
            ImageLevel20[7] = new ImageBrush();
            ImageLevel20[8] = new ImageBrush();
            ImageLevel20[9] = new ImageBrush();
            ImageLevel20[10] = new ImageBrush();
            ImageLevel20[11] = new ImageBrush();
            ImageLevel20[12] = new ImageBrush();
            ImageLevel20[13] = new ImageBrush();
            ImageLevel20[14] = new ImageBrush();
            ImageLevel20[15] = new ImageBrush();
            ImageLevel20[16] = new ImageBrush();
            ImageLevel20[17] = new ImageBrush();
            ImageLevel20[18] = new ImageBrush();
            ImageLevel20[19] = new ImageBrush();
            ImageLevel20[20] = new ImageBrush();

            ImageLevel20[0].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress00.png"));
            ImageLevel20[1].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress01.png"));
            ImageLevel20[2].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress02.png"));
            ImageLevel20[3].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress03.png"));
            ImageLevel20[4].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress04.png"));
            ImageLevel20[5].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress05.png"));
            ImageLevel20[6].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress06.png"));
            ImageLevel20[7].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress07.png"));
            ImageLevel20[8].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress08.png"));
            ImageLevel20[9].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress09.png"));
            ImageLevel20[10].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress10.png"));
            ImageLevel20[11].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress11.png"));
            ImageLevel20[12].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress12.png"));
            ImageLevel20[13].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress13.png"));
            ImageLevel20[14].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress14.png"));
            ImageLevel20[15].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress15.png"));
            ImageLevel20[16].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress16.png"));
            ImageLevel20[17].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress17.png"));
            ImageLevel20[18].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress18.png"));
            ImageLevel20[19].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress19.png"));
            ImageLevel20[20].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress20/progress20.png"));

            // The 16-step bar reads its bitmaps from the progress16 subfolder and ends at
            // progress15, one short of a level of 16.
            ImageLevel16[0] = new ImageBrush();
            ImageLevel16[1] = new ImageBrush();
            ImageLevel16[2] = new ImageBrush();
            ImageLevel16[3] = new ImageBrush();
            ImageLevel16[4] = new ImageBrush();
            ImageLevel16[5] = new ImageBrush();
            ImageLevel16[6] = new ImageBrush();
            ImageLevel16[7] = new ImageBrush();
            ImageLevel16[8] = new ImageBrush();
            ImageLevel16[9] = new ImageBrush();
            ImageLevel16[10] = new ImageBrush();
            ImageLevel16[11] = new ImageBrush();
            ImageLevel16[12] = new ImageBrush();
            ImageLevel16[13] = new ImageBrush();
            ImageLevel16[14] = new ImageBrush();
            ImageLevel16[15] = new ImageBrush();

            ImageLevel16[0].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress00.png"));
            ImageLevel16[1].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress01.png"));
            ImageLevel16[2].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress02.png"));
            ImageLevel16[3].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress03.png"));
            ImageLevel16[4].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress04.png"));
            ImageLevel16[5].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress05.png"));
            ImageLevel16[6].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress06.png"));
            ImageLevel16[7].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress07.png"));
            ImageLevel16[8].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress08.png"));
            ImageLevel16[9].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress09.png"));
            ImageLevel16[10].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress10.png"));
            ImageLevel16[11].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress11.png"));
            ImageLevel16[12].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress12.png"));
            ImageLevel16[13].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress13.png"));
            ImageLevel16[14].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress14.png"));
            ImageLevel16[15].ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/progress16/progress15.png"));
        }

        /// <summary>
        /// Lets the user drag the borderless window by pressing on it instead of on a title bar.
        /// </summary>
        private void WindowsMouse_LeftDown(object sender, RoutedEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Restarts the frame animation from its first frame.
        /// </summary>
        public void play()
        {
            n = 1;
            // Stopping before starting restarts the timer's countdown, so the first frame comes
            // one full 40 ms interval after the call even when the animation was already running.
            RocketTM.Stop();
            RocketTM.Start();

        }

        /// <summary>
        /// Halts the frame animation, leaving RocketHot on whatever frame it last showed, and then
        /// trims the process memory.
        /// </summary>
        public void stop()
        {
            RocketTM.Stop();
            // Passing -1 for both the minimum and the maximum asks Windows to remove as many pages
            // as it can from the process working set; they are paged back in when they are touched
            // again.
            SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
        }

        /// <summary>
        /// Stores a maximum and current level for SetBitmap to turn into a bar. type 0 fills the
        /// audio pair and type 1 the video pair; any other type changes nothing.
        /// </summary>
        public void SetLevel(int type, int maxlevel, int Curlevel)
        {
            switch (type)
            {
                case 0:

                    MaxAudioLevel = maxlevel;
                    CurAudioLevel = Curlevel;

                    // Caps only the upper end, for example SetLevel(0, 20, 25) stores
                    // CurAudioLevel = 20. A current level below zero is stored unchanged.
                    if (CurAudioLevel >= MaxAudioLevel)
                    {
                        CurAudioLevel = MaxAudioLevel  ;
                    }
                    break;
                // Video levels follow the same rule, for example SetLevel(1, 10, 12) stores
                // CurVideoLevel = 10.
                case 1:
                    CurVideoLevel = Curlevel;
                    MaxVideoLevel = maxlevel;

                    if (CurVideoLevel >= MaxVideoLevel)
                    {
                        CurVideoLevel = MaxVideoLevel;
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps a code to an icon brush for Windbmp and, for brightness and volume-on, a bar brush
        /// for Level, using the levels SetLevel last stored.
        /// </summary>
        public void SetBitmap(ulong  UiType)
        {
            // The bar is cleared first, so a code without a bar never shows the bar left over from
            // an earlier call.
            Level.Fill = null;
            // The ulong is cast to EUINAME. A code that no case matches leaves Windbmp on its
            // previous image while Level stays cleared.
            switch ((EUINAME)UiType)
            {
                case EUINAME.IDB_BRIGHTNESS:

                    // With 16 steps a current level of 16 is allowed by SetLevel, but ImageLevel16
                    // ends at index 15. Math.Min(16, 15) picks frame 15, while levels 1 to 15 pick
                    // their own frame.
                    if (MaxVideoLevel == 16)
                    {
                        if (CurVideoLevel == 0)
                        {
                            Level.Fill = ImageLevel16[0];
                        }
                        else
                        {
                            Level.Fill = ImageLevel16[Math.Min(CurVideoLevel, ImageLevel16.Length - 1)];
                        }

                    }
                    else if (MaxVideoLevel == 10)
                    {
                        if (CurVideoLevel == 0)
                        {
                            Level.Fill = ImageLevel[0];
                        }
                        else
                        {
                            // SetLevel caps the level at 10, so the index stays within
                            // ImageLevel's 11 entries as long as the level is not negative. A
                            // brightness maximum other than 10 or 16 shows the icon with no bar.
                            Level.Fill = ImageLevel[CurVideoLevel];
                        }
                    }


                    // The brightness icon is set whichever bar size was chosen.
                    Windbmp.Fill = ImageBrightness;
                    break;
                case EUINAME.IDB_INVERTER:
              
                    Windbmp.Fill = ImageInverter;
                    break;
                case EUINAME.IDB_VOLUME_ON:

                    Windbmp.Fill = ImageVolumeOn;
                  
                    // A volume bar is drawn only when the audio maximum is exactly 20; any other
                    // maximum shows the volume icon with Level empty.
                    if (MaxAudioLevel == 20)
                    {
                        if (CurAudioLevel == 0)
                        {
                            Level.Fill = ImageLevel20[0];
                        }
                        else
                        {
                            // SetLevel caps the audio level at 20, which is ImageLevel20's last
                            // index, so levels 1 to 20 each have their own frame.
                            Level.Fill = ImageLevel20[CurAudioLevel];
                        }
                    }
                    break;
                // Volume-off shows only the icon, because Level was cleared at the start of the
                // method.
                case EUINAME.IDB_VOLUME_OFF:

                    Windbmp.Fill = ImageVolumeOff;
                    break;
                case EUINAME.IDB_WIRELESS_ON:

                    Windbmp.Fill = ImageWirelessOn;
                    break ;
                case EUINAME.IDB_WIRELESS_OFF:

                    Windbmp.Fill = ImageWirelessOff ;
                    break ;

                // The all-RF codes reuse the wireless brushes, so they look the same as wireless
                // on and off.
                case EUINAME.IDB_ALL_RF_ON:

                    Windbmp.Fill = ImageWirelessOn;
                    break ;
                case EUINAME.IDB_ALL_RF_OFF:

                    Windbmp.Fill = ImageWirelessOff ;
                    break ;
                case EUINAME.IDB_CAMERA_ON:

                    Windbmp.Fill = ImageCamerOn ;
                    break ;
                case EUINAME.IDB_CAMERA_OFF:

                    Windbmp.Fill = ImageCamerOff ;
                    break ;
                case EUINAME.IDB_BLUETOOTH_ON:

                    Windbmp.Fill= ImageBluetoothOn ;
                    break ;
                case EUINAME.IDB_BLUETOOTH_OFF:

                    Windbmp.Fill= ImageBluetoothOff ;
                    break ;
                case EUINAME.IDB_TP_ON:

                    Windbmp.Fill = ImageTouchpadOn ;
                    break ;
                case EUINAME.IDB_TP_OFF:

                    Windbmp.Fill = ImageTouchpadOff ;
                    break ;
                case EUINAME.IDB_CAPSLOCK_ON:

                    Windbmp.Fill = ImageCapslkOn ;
                    break ;
                case EUINAME.IDB_CAPSLOCK_OFF:

                    Windbmp.Fill = ImageCapslkOff ;
                    break ;
                case EUINAME.IDB_NUMBERLOCK_ON:

                    Windbmp.Fill = ImageNumlkOn ;
                    break ;
                case EUINAME.IDB_NUMBERLOCK_OFF:

                    Windbmp.Fill= ImageNumlkOff ;
                    break ;
                case EUINAME.IDB_MICOPEN:

                    Windbmp.Fill = ImageMicOn ;
                    break ;
                case EUINAME.IDB_MICCLOSE:

                    Windbmp.Fill= ImageMicOff ;
                    break ;
                case EUINAME.IDB_INTEGRATE:

                    Windbmp.Fill= ImageIntegrate ;
                    break ;
                case EUINAME.IDB_DISCRETE:

                    Windbmp.Fill= ImageDiscrete ;
                    break ;
                case EUINAME.IDB_ODD:

                    Windbmp.Fill = ImageOdd ;
                    break ;
                case EUINAME.IDB_PLAYORPAUSE:

                    Windbmp.Fill = ImageMediaPlay;
                    break ;
                case EUINAME.IDB_FASTFORWARD:

                    Windbmp.Fill= ImageFastForword ;
                    break ;
                case EUINAME.IDB_FASTREWIND:

                    Windbmp.Fill = ImageFastBackword;
                    break ;
                case EUINAME.IDB_MEDIASTOP:

                    Windbmp.Fill = ImageMediaStop ;
                    break ;
                case EUINAME.IDB_POP:

                    Windbmp.Fill = ImageMusicPop ;
                    break ;
                case EUINAME.IDB_DANCE:

                    Windbmp.Fill = ImageMusicDance ;
                    break ;
                case EUINAME.IDB_CLASS:

                    Windbmp.Fill = ImageMusicClasic ;
                    break ;
                case EUINAME.IDB_ROCK:

                    Windbmp.Fill = ImageMusicRock ;
                    break ;
                case EUINAME.IDB_NONE:

                    Windbmp.Fill = ImageMusicNone ;
                    break ;
                case EUINAME.IDB_SMART_NORMAL:

                    Windbmp.Fill = ImageSmartNoiseNormal ;
                    break ;
                case EUINAME.IDB_SMART_MUTE:

                    Windbmp.Fill = ImageSmartNoiseMute ;
                    break ;
                case EUINAME.IDB_SMART_DUST:

                    Windbmp.Fill = ImageSmartNoiseDust ;
                    break ;
                case EUINAME.IDB_SMART_PERFORMANCE:

                    Windbmp.Fill = ImageSmartNoisePerf ;
                    break ;
                case EUINAME.IDB_POWER_BALANCE:

                    Windbmp.Fill = ImagePowerBalance ;
                    break ;
                case EUINAME.IDB_POWER_HIGH:

                    Windbmp.Fill = ImagePowerHigh ;
                    break ;
                case EUINAME.IDB_POWER_SAVER:

                    Windbmp.Fill = ImagePowerSaver ;
                    break ;
                case EUINAME.IDB_POWER_SUPER:

                    Windbmp.Fill = ImagePowerSuper ;
                    break ;
                case EUINAME.IDB_CABLE_AC:

                    Windbmp.Fill = ImageCableAC;
                    break;
                case EUINAME.IDB_CABLE_DC:
                    Windbmp.Fill = ImageCableDC;
                    break;
                case EUINAME.IDB_APS_OFFCN:

                    Windbmp.Fill = ImageAPSOFFCN;
                    break;
                case EUINAME.IDB_APS_OFFEN:

                    Windbmp.Fill = ImageAPSOFFEN;
                    break;
                case EUINAME.IDB_APS_ONCN:
                    Windbmp.Fill = ImageAPSONCN;
                    break;
                case EUINAME.IDB_APS_ONEN:

                    Windbmp.Fill = ImageAPSONEN;
                    break;
            }
        }

        /// <summary>
        /// Draws one animation frame per timer tick, loading the frame bitmap for n and then moving
        /// n on.
        /// </summary>
        private void RocketTick(object sender, EventArgs e)
        {
            // The wrap is checked before n is used: after frame 57 the increment makes n 58, and
            // the next tick resets it to 1, so frames run 1 through 57 and repeat.
            if (n > 57)
            {
                n = 1;
            }
            // Zero padding keeps four digits in the frame name: n = 7 gives light0007.PNG and n =
            // 23 gives light0023.PNG. Each tick builds a new BitmapImage for its frame.
            if (n <= 9)
            {
                ImageRocketHot.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Star1/light000" + n + ".PNG"));
            }
            else
            {
                ImageRocketHot.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WpfApplication1Anima;Component/resource/Star1/light00" + n + ".PNG"));
            }
          
            // Fill is assigned again on every tick with the same brush whose ImageSource was just
            // replaced.
            RocketHot.Fill = ImageRocketHot;
            n++;
        }
        /// <summary>
        /// Backing field for bNotShowIconTaskBar; NotShowTaskBarTick sets it true only after the
        /// style change and the ShowInTaskbar change both went through, and false on each failed
        /// attempt.
        /// </summary>
        bool _bNotShowIconTaskBar = false;
        /// <summary>
        /// Setting this starts the attempt to hide the window from the taskbar, whatever value is
        /// assigned. Reading it reports the outcome of the most recent attempt, not the assigned
        /// value.
        /// </summary>
        public bool bNotShowIconTaskBar
        {
            get
            {
                return _bNotShowIconTaskBar;
            }
            set
            {
                // The stored value lasts only until the next tick, which replaces it with the
                // result of that tick's attempt.
                _bNotShowIconTaskBar = value;
                
                NotShowTaskBarTimer.Tick += new EventHandler(NotShowTaskBarTick);
                // A 1 ms interval makes the dispatcher retry the attempt as often as it can until
                // NotShowTaskBarTick stops the timer.
                NotShowTaskBarTimer.Interval = TimeSpan.FromSeconds(0.001);
                NotShowTaskBarTimer.Start();
               
            }
        }

        /// <summary>
        /// Makes one attempt to turn the window into a tool window that the taskbar does not show,
        /// and records success or failure in the backing field.
        /// </summary>
        private void NotShowTaskBarTick(object sender, EventArgs e)
        {
            // Activate returns false when the window could not be brought to the foreground. The
            // timer keeps running in that case, so the attempt is repeated on the next tick.
            if (!this.Activate())
            {
                _bNotShowIconTaskBar = false;
                return;
            }
            try
            {
                // The window's native handle is reached through its HwndSource; the cast, or the
                // source lookup before the window has a handle, can throw, and the catch below
                // handles that.
                HwndSource hwndSource = (HwndSource)PresentationSource.FromVisual(this);
                IntPtr Handle = hwndSource.Handle ;
                int exStyle = GetWindowLong(Handle, GWL_EXSTYLE);
                // ORing WS_EX_TOOLWINDOW into the current extended style keeps every other style
                // bit the window already has.
                SetWindowLong(Handle, GWL_EXSTYLE, (exStyle | WS_EX_TOOLWINDOW));
                // The style change and the WPF ShowInTaskbar setting are both applied, so the
                // window is marked as hidden at the native level and the WPF level alike.
                this.ShowInTaskbar = false;
                // The timer is stopped only here, after both changes succeeded; every failing path
                // leaves it running so the attempt is retried.
                NotShowTaskBarTimer.Stop();
                _bNotShowIconTaskBar = true;
            }
            catch (Exception)
            {
                // On an exception the timer is left running, so the next tick tries again.
                _bNotShowIconTaskBar = false;
            }
            
        }

    }
}
