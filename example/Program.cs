using System;
using System.Windows.Forms;

namespace SelvaVexExample
{
    /// <summary>
    /// A calling program: shows the document named on the command line, if any, in SelvaVex's
    /// editor window until the user closes it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SelvaVex.SelvaVex word = new SelvaVex.SelvaVex();
            word.SetCaption("SelvaVex Example", null);
            if (args.Length > 0)
                word.FileOpen(args[0]);
            word.ShowWord();
            Application.Run(word.frm);
        }
    }
}
