// 印刷ライブラリ ESPrintLibrary の代替（スタンドイン）。IssuePageVM.PrintCmdExecute から呼ばれる Print だけを持つ。
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ESPrintLibraryInner
{
    public class PrintLibrary
    {
        /// <summary>
        /// visual をプリンタの印刷可能領域に合わせてレイアウトし、jobName のジョブとして printerName のキューへ印刷する。
        /// printerName は IssuePageVM.Printers と同じくローカルプリントサーバのキューの FullName。
        /// </summary>
        public void Print(string printerName, string jobName, Visual visual)
        {
            var queue = new LocalPrintServer().GetPrintQueues().First(q => q.FullName == printerName);
            var printDialog = new PrintDialog() { PrintQueue = queue, PrintTicket = queue.UserPrintTicket };

            // 渡される StdReceipt は画面に出ていないので、ここでレイアウトする
            var element = (UIElement)visual;
            var size = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
            element.Measure(size);
            element.Arrange(new Rect(size));
            element.UpdateLayout();

            printDialog.PrintVisual(visual, jobName);
        }
    }
}
