using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using System.Runtime.InteropServices;


namespace servis.classes
{
    /// <summary>
    /// Raw printing through the Windows spooler, used for a label built from a text template.
    /// </summary>
    class print
    {

        public string LabelRma;
        public string LabelPz;
        public string LabelPr;


        #region "Deklaracje dla funkcji drukujących"

        // Structure and API declarions:
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// Sequential layout: field order must match the native DOC_INFO_1 (name, output file,
            /// data type).
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #region Funkcje

        /// <summary>
        /// The OpenPrinter function retrieves a handle that identifies the specified printer, 
        /// print server, or kernel-mode driver—or a handle that identifies a specified printer's 
        /// XcvPort object.
        /// 
        /// https://docs.microsoft.com/en-us/windows/desktop/printdocs/openprinter
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        /// <summary>
        /// The ClosePrinter function closes a printer object.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// The StartDocPrinter function notifies the print spooler that a document is to be spooled for printing.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        /// <summary>
        /// The EndDocPrinter function ends a print job for the specified printer. This function must be called once 
        /// for every call to the StartDocPrinter function that the specified printer has made.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        /// <summary>
        /// The StartPagePrinter function notifies the spooler that the printer is beginning a new page.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// The EndPagePrinter function notifies the spooler that the application is finished writing to a page.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// The WritePrinter function writes data to a printer.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

        #endregion

        #region StreamToPrinter - RawPrinterHelper

        /// <summary>
        /// Send bytes to the printer to print.
        /// </summary>
        /// <param name="szPrinterName">Printer name</param>
        /// <param name="pBytes">Pointer to printer bytes</param>
        /// <param name="dwCount">Bytes count</param>
        private static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        {
            // Each End or Close call runs only if the matching Open or Start succeeded, so the
            // spooler never gets an unmatched call.
            Int32 dwError = 0;
            Int32 dwWritten = 0;

            IntPtr hPrinter = new IntPtr(0);
            DOCINFOA di = new DOCINFOA();
            bool bSuccess = false;

            // Set document information:
            di.pDocName = "rma_pz_pr";
            // RAW passes the bytes to the printer without driver rendering, so the template must
            // already be in the printer's command language.
            di.pDataType = "RAW";
            

            // Open printer handle:
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Start document:
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    // Start page:
                    if (StartPagePrinter(hPrinter))
                    {
                        // Write bytes to printer:
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        // The page and the document are closed even when WritePrinter fails.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }

            // If print did not succeed
            if (bSuccess == false)
            {
                dwError = Marshal.GetLastWin32Error();
            }

            // The result reflects WritePrinter alone.
            return bSuccess;
        }

        public void PrintLabelRmaPzPr()
        {
            StringBuilder dane = new StringBuilder();
            // Relative path, resolved against the current working directory.
            string sfile = "rma_pz_pr.txt";
            if (File.Exists(sfile))
            {
                StringBuilder oddane = new StringBuilder();
                using (StreamReader sr = new StreamReader(sfile))
                {
                    while (true)
                    {
                        string sLine = sr.ReadLine();
                        if (sLine == null)
                        {
                            break;
                        }
                        // Only the first <...> on each line is looked at. Unknown tags and later
                        // placeholders stay as they are. Example: A<00002>B with LabelPz PZ1 gives
                        // APZ1B.
                        var index = sLine.IndexOf('<'); // Get the first index where the char is found
                        // With no '<' the search starts at 0, and the check below rejects it. A
                        // '<' at the very end gives index + 1 == Length, which IndexOf accepts and
                        // answers with -1.
                        var ofIndex = sLine.IndexOf('>', index + 1);
                        if ((index > -1) && (ofIndex > index))
                        {
                            string sWartoscDoZamiany = sLine.Substring(index, ofIndex - index + 1);
                            switch (sWartoscDoZamiany)
                            {
                                case "<00001>":
                                    sLine = sLine.Remove(index, ofIndex - index + 1);
                                    sLine = sLine.Insert(index, this.LabelRma);
                                    break;
                                case "<00002>":
                                    sLine = sLine.Remove(index, ofIndex - index + 1);
                                    sLine = sLine.Insert(index, this.LabelPz);
                                    break;
                                case "<1501999>":
                                    sLine = sLine.Remove(index, ofIndex - index + 1);
                                    sLine = sLine.Insert(index, this.LabelPr);
                                    break;
                            }
                        }
                        // Lines are joined with "\n" only, including after the last line.
                        oddane.Append(sLine);
                        oddane.Append("\n");
                    }
                    sr.Close();
                }
                dane = oddane;
                // The printer name is fixed and must match the installed queue name.
                SendStringToPrinter("Godex DT2", dane.ToString());
            }
            else
            {
                MessageBox.Show("Nie ma pliku: " + sfile);
            }
        }

        /// <summary>
        /// Sends string to print
        /// </summary>
        private static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            IntPtr pBytes;
            Int32 dwCount;

            // How many characters are in the string?
            dwCount = szString.Length;

            // Assume that the printer is expecting ANSI text, and then convert
            // the string to ANSI text.
            pBytes = Marshal.StringToCoTaskMemAnsi(szString);

            // Send the converted ANSI string to the printer.
            SendBytesToPrinter(szPrinterName, pBytes, dwCount);

            // Freed only after the spooler calls have returned. The method returns true whatever
            // the printer reported.
            Marshal.FreeCoTaskMem(pBytes);

            return true;
        }
        #endregion
        #endregion
    }
}
