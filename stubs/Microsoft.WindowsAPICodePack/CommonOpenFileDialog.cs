// Stand-in for the Windows API Code Pack file dialog (Microsoft.WindowsAPICodePack.Dialogs): CommonOpenFileDialog over Windows Forms' FolderBrowserDialog (folder picker) or OpenFileDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonOpenFileDialog
    {
        public string InitialDirectory { get; set; }
        public bool IsFolderPicker { get; set; }
        public bool Multiselect { get; set; }

        /// <summary>The chosen file, or folder for a folder picker.</summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            DialogResult r;
            if (IsFolderPicker)
            {
                using (var d = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? string.Empty })
                {
                    r = d.ShowDialog();
                    FileName = d.SelectedPath;
                }
            }
            else
            {
                using (var d = new OpenFileDialog { InitialDirectory = InitialDirectory ?? string.Empty, Multiselect = Multiselect })
                {
                    r = d.ShowDialog();
                    FileName = d.FileName;
                }
            }
            return r == DialogResult.OK ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }
    }
}
