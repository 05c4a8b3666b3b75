// Stand-in for WPF's keyboard device (System.Windows.Input.Keyboard in PresentationCore), which Mono lacks.
// It answers from the keys held down on the X display that the window runs on, asking the X server
// each time, so it answers while the UI thread is busy too. Keys: A-Z, D0-D9 and Escape.
using System.Runtime.InteropServices;

namespace System.Windows.Input
{
    public static class Keyboard
    {
        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr DisplayName);

        [DllImport("libX11.so.6")]
        private static extern int XQueryKeymap(IntPtr Display, byte[] KeysReturn);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr Display, UIntPtr Keysym);

        private static readonly object Gate = new object();
        private static IntPtr Display = IntPtr.Zero;

        public static bool IsKeyDown(Key Key)
        {
            lock (Gate)
            {
                if (Display == IntPtr.Zero)
                {
                    Display = XOpenDisplay(IntPtr.Zero);
                }
                if (Display == IntPtr.Zero)
                {
                    return false;
                }
                byte[] Keys = new byte[32];
                XQueryKeymap(Display, Keys);
                int Code = XKeysymToKeycode(Display, Keysym(Key));
                return Code != 0 && (Keys[Code / 8] & (1 << (Code % 8))) != 0;
            }
        }

        public static bool IsKeyUp(Key Key)
        {
            return !IsKeyDown(Key);
        }

        private static UIntPtr Keysym(Key Key)
        {
            if (Key >= Key.A && Key <= Key.Z)
            {
                return (UIntPtr)(uint)('a' + (Key - Key.A));
            }
            if (Key >= Key.D0 && Key <= Key.D9)
            {
                return (UIntPtr)(uint)('0' + (Key - Key.D0));
            }
            if (Key == Key.Escape)
            {
                return (UIntPtr)0xff1bu;
            }
            return UIntPtr.Zero;
        }
    }
}
