/*
 * Runs the Windows Forms message loop on the main window until that window closes.
 */
using System;
using System.Windows.Forms;

namespace ReduceDupDir
{
    static class Program
    {
        /// <summary>アプリケーションのメイン エントリ ポイントです。</summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new FormReduceDupDir());
        }
    }
}
