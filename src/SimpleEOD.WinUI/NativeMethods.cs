/*
 * Windows message codes for key presses, including the system key-down variant.
 */
namespace SimpleEOD.WinUI
{
    internal static class NativeMethods
    {
        public enum WindowMessage
        {
            WM_KEYDOWN = 0x100,
            WM_SYSKEYDOWN = 0x104
        }
    }
}
