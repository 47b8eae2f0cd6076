/*
 * Starts the main form on an STA thread unless another process already owns the named mutex.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace BlindPartsTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            bool isNewInstance;

            // Mutexの初期化と、既存インスタンスの確認
            using (Mutex mutex = new Mutex(true, "BlindPartsToolSingletonMutex", out isNewInstance))
            {
                // Ownership is requested at creation, so this is false when another instance holds
                // it; the using block keeps the mutex until the form closes.
                if (!isNewInstance)
                {
                    MessageBox.Show("すでにアプリケーションが起動しています。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
        }
    }
}
