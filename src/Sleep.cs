/*
 * Blocks for about mSec milliseconds in 100 ms steps, pumping Windows Forms messages between steps
 * so the UI stays responsive.
 */
namespace カテゴリページ更新君
{
    /// <summary>
    /// Sleep
    /// </summary>
    class Sleep
    {
        public static void SleepDoevents(long mSec)
        {
            // Rounds up to whole steps: 250 runs three sleeps (300 ms), and zero or negative
            // sleeps not at all.
            for (int i=0; i<mSec; i+=100)
            {
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
