using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System;
using DpFileList_Generator.Model;
using DpFileList_Generator.Utils;
using static DpFileList_Generator.Utils.Helper;

namespace DpFileList_Generator
{
    /// <summary>
    /// Runs the window's commands against the shared ModelView and its settings.
    /// </summary>
    internal class Handler
    {
        private readonly ModelView modelView;
        private readonly MySettings settings;

        public Handler(ModelView modelView)
        {
            this.modelView = modelView;
            settings = modelView.Settings;
        }


        public void handleManageDLCs(object obj)
        {
            System.Diagnostics.Process.Start(Constants.PATH_DLC_CSV);
        }

        public void handleAbout(object obj)
        {
            new WindowAbout().ShowDialog();
        }


        public void handleOpenDpFileListBin(object obj)
        {
            OpenFileDialog openfiledialog = new OpenFileDialog
            {
                InitialDirectory = settings.DpFileListBinPath,
                Filter = "bin files (*.bin)|*.bin",
                RestoreDirectory = true
            };
            if (openfiledialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                settings.DpFileListBinPath = openfiledialog.FileName;
                string dir = Path.GetDirectoryName(settings.DpFileListBinPath);

                // if the bin file lies in another directory, reload the cpk list from there
                if (dir != null && !dir.Equals(settings.CpkDirectory))
                {
                    settings.CpkDirectory = dir;
                    modelView.ListAllCPKs = getAllCpkFiles("cpk", dir);
                }

                DpFileListReaderProgram dpFilelistReader = new DpFileListReaderProgram();
                List<List<string>> cpkList = dpFilelistReader.ReadDpFileAsHex(settings.DpFileListBinPath);

                //If there is no hex for a dlc in dpFileList.bin, just add CsvDlc at first, so no dlc will be selected
                // Strips lines matching the default CsvDlc.
                dpFilelistReader.RemoveLines(new List<CsvDlc> { new CsvDlc() }, cpkList);

                //Select DLC in combobox
                List<CsvDlc> dlcs = modelView.DlcCsvList;
                // Must run before the RemoveLines call that follows, because that call deletes the
                // very lines the newest DLC is read from.
                modelView.SelectedDlc = dpFilelistReader.GetLatestDlc(dlcs, cpkList);

                //remove lines, where script (eg. employment_30364193.filelist) and cpk (eg. dlc3_30364193.cpk) is referenced,
                //because the dlc is already there, no seperate cpk is required.
                dpFilelistReader.RemoveLines(dlcs, cpkList);

                // go through every line and check for cpk files, and check corresponding checkbox
                List<string> cpkNames = dpFilelistReader.HexToString(cpkList);
                // Clears the ticks of an earlier list, so only the archives this file lists are ticked.
                modelView.ListAllCPKs.ForEach(newCbli => newCbli.IsChecked = false);
                // Nested scan costs archives times names; break stops at the first archive with a
                // matching name. Names compare case-sensitively via Equals.
                foreach (string cpkName in cpkNames)
                {
                    foreach (NewCBLI newCbli in modelView.ListAllCPKs)
                    {
                        if (newCbli != null && newCbli.Name.Equals(cpkName))
                        {
                            newCbli.IsChecked = true;
                            break;
                        }
                    }
                }
            }
        }
    }
}
