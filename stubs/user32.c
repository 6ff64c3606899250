/*
 * STAND-IN for user32 SendMessage (a Windows DLL), called with EM_SETCUEBANNER to give a text box
 * its grey hint. Mono's text boxes have no such hint, so the message has nothing to act on:
 * it is answered as not handled (0).
 */
int SendMessage(void *hWnd, int msg, int wParam, const void *lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}
