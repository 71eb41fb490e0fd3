/*
 * Answers window message 4904 with 1 outside design mode and passes every other message to
 * TabControl.
 */
using System;

namespace System.Windows.Forms {
  public class TablessControl : TabControl {
    protected override void WndProc(ref Message m) {
      if (m.Msg == 4904 && !this.DesignMode)
        m.Result = new IntPtr(1);
      else
        base.WndProc(ref m);
    }
  }
}
