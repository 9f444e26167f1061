/* Stand-in for Windows' User32.dll under Mono, built as libUser32.so beside the exe (Mono finds it
 * for [DllImport("User32.dll")]). Client.Utils calls these two to drag the borderless windows: here
 * they return at once, so a click no longer ends the program, and the window is not dragged. */
int SendMessageA(void *hwnd, int wMsg, int wParam, int lParam) { return 0; }
int ReleaseCapture(void) { return 1; }
