/*
 * Wraps the user32 scrollbar calls so managed code can read a window's scroll position and move
 * another window to the same position. Reading uses GetScrollPos alone. Setting first moves the
 * bar with SetScrollPos, then sends WM_HSCROLL or WM_VSCROLL so the control also scrolls its
 * content to match.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowsNative {
    public static class ScrollAPIs {
        #region Enums
        /// <summary>
        /// These values are passed directly as nBar: 0 selects the window's horizontal bar and 1
        /// its vertical bar.
        /// </summary>
        public enum ScrollbarDirection {
            Horizontal = 0,
            Vertical = 1,
        }
        private enum Messages {
            WM_HSCROLL = 0x0114,
            WM_VSCROLL = 0x0115,
        }
        #endregion

        #region DLLImports
        [DllImport("user32.dll")]
        internal static extern int GetScrollPos(IntPtr hWnd, int nBar);
        [DllImport("user32.dll")]
        internal static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        [DllImport("user32.dll")]
        internal static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region Methods
        #region Get Scroll Position
        public static int GetScrollPosition(IntPtr hWnd, ScrollbarDirection direction) {
            return GetScrollPos(hWnd, (int)direction);
        }
        public static void GetScrollPosition(IntPtr hWnd, out int horizontalPosition, out int verticalPosition) {
            horizontalPosition = GetScrollPos(hWnd, (int)ScrollbarDirection.Horizontal);
            verticalPosition = GetScrollPos(hWnd, (int)ScrollbarDirection.Vertical);
        }
        #endregion
        #region SetScrollPosition
        
        /// <summary>
        /// Sets the horizontal bar first and then the vertical one, each with its own scroll
        /// message.
        /// </summary>
        public static void SetScrollPosition(IntPtr hwnd, int hozizontalPosition, int verticalPosition) {
            SetScrollPosition(hwnd, ScrollbarDirection.Horizontal, hozizontalPosition);
            SetScrollPosition(hwnd, ScrollbarDirection.Vertical, verticalPosition);
        }

        public static void SetScrollPosition(IntPtr hwnd, ScrollbarDirection direction, int position) {
            SetScrollPos(hwnd, (int)direction, position, true);
            // The low word 4 is the thumb-position scroll code and the high word carries the
            // position, so position 3 gives wParam 0x30004.
            IntPtr wParam = new IntPtr((position << 16) + 4);
            Messages message = direction == ScrollbarDirection.Horizontal ? Messages.WM_HSCROLL : Messages.WM_VSCROLL;
            SendMessage(hwnd, (int)message, wParam, IntPtr.Zero);
        }
        #endregion
        #endregion
    }
}
