/* Stand-in for SipShowIM of the device's coredll.dll, which shows (1) or hides (0) the soft
   input panel. There is no soft input panel here: it reports success and does nothing. The
   build makes it libcoredll.so beside the program, where Mono finds it for coredll.dll. */
int SipShowIM(int show)
{
  (void)show;
  return 1;
}
