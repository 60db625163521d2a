/*
 * Centres the next dialog shown on the creating thread over the owner window. The constructor sets
 * a hook on this thread only, and the hook procedure looks at every window message after it is
 * handled. When a WM_INITDIALOG arrives, the procedure measures both windows, moves the dialog and
 * removes the hook through Dispose. Dispose can also be called before any dialog shows, and
 * calling it again does nothing. If user32 cannot be loaded, hHook stays zero and the hook
 * procedure is never called.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FaceProfiler
{
    /// <summary>
    /// While it lives, the next message box of this thread opens centred on the owner window. On
    /// Windows a WH_CALLWNDPROCRET hook moves the box when it gets WM_INITDIALOG. Where user32 is
    /// absent (Mono) the hook cannot be set and nothing changes.
    /// </summary>
    public class DialogCenteringService : IDisposable
    {
        /// <summary>
        /// This hook type runs after the window procedure returns, so the dialog already has its
        /// final size when WM_INITDIALOG is seen.
        /// </summary>
        private const int WH_CALLWNDPROCRET = 12;
        private const int WM_INITDIALOG = 0x0110;

        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Marshal.PtrToStructure fills these fields in order, so their order and types must match
        /// the native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CWPRETSTRUCT
        {
            public IntPtr lResult;
            public IntPtr lParam;
            public IntPtr wParam;
            public uint message;
            public IntPtr hwnd;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr idHook);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, SetWindowPosFlags uFlags);

        private readonly IWin32Window owner;
        // Kept in a field so the delegate is not collected while the hook is set.
        private readonly HookProc hookProc;
        /// <summary>
        /// Zero means no hook is set, either because setting it failed or because Dispose already
        /// removed it.
        /// </summary>
        private IntPtr hHook = IntPtr.Zero;

        public DialogCenteringService(IWin32Window owner)
        {
            this.owner = owner;
            hookProc = new HookProc(DialogHookProc);
            try
            {
#pragma warning disable 618
                // The hook needs the native thread id, which the obsolete
                // AppDomain.GetCurrentThreadId gives, so its warning is silenced around this call.
                hHook = SetWindowsHookEx(WH_CALLWNDPROCRET, hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
#pragma warning restore 618
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }

        private IntPtr DialogHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // Dispose below zeroes hHook, so the handle is copied first to still pass this hook's
            // handle to CallNextHookEx.
            IntPtr hook = hHook;
            // A negative nCode must go straight on to CallNextHookEx without being read.
            if (nCode >= 0)
            {
                CWPRETSTRUCT msg = (CWPRETSTRUCT)Marshal.PtrToStructure(lParam, typeof(CWPRETSTRUCT));
                if (msg.message == WM_INITDIALOG)
                {
                    RECT rcDialog, rcOwner;
                    GetWindowRect(msg.hwnd, out rcDialog);
                    GetWindowRect(owner.Handle, out rcOwner);
                    // Example: the owner spans 100 to 900 and the dialog is 300 wide, so x = 100 +
                    // (800 - 300) / 2 = 350; a dialog wider than its owner gets a negative offset
                    // and starts left of it.
                    int x = rcOwner.Left + ((rcOwner.Right - rcOwner.Left) - (rcDialog.Right - rcDialog.Left)) / 2;
                    int y = rcOwner.Top + ((rcOwner.Bottom - rcOwner.Top) - (rcDialog.Bottom - rcDialog.Top)) / 2;
                    // SWP_NOSIZE makes the zero width and height ignored, and SWP_NOZORDER makes
                    // the zero insert-after handle ignored.
                    SetWindowPos(msg.hwnd, IntPtr.Zero, x, y, 0, 0,
                                 SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOZORDER | SetWindowPosFlags.SWP_NOACTIVATE);
                    // Only the next message box is centred.
                    Dispose();
                }
            }
            return CallNextHookEx(hook, nCode, wParam, lParam);
        }

        public void Dispose()
        {
            // The zero check makes a second Dispose, or one after the hook fired, do nothing.
            if (hHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hHook);
                hHook = IntPtr.Zero;
            }
        }
    }
}
