/*
 * Exports the visible columns of a DataGridView to servis.xlsx in the working directory through
 * EPPlus. Row 1 holds the headers, and each grid row follows on its own row. Each cell starts as
 * text and is reformatted as money, an integer or a date according to the shape of its text. Any
 * failure is shown in a message box, and the method then returns false.
 */
using System;
using System.Windows.Forms;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Text.RegularExpressions;

namespace servis.classes
{
    public class export
    {
        /// <summary>
        /// This overload always deletes an existing servis.xlsx first.
        /// </summary>
        public bool makeExcelFile(DataGridView dgv, string typ)
        {
            return makeExcelFile(dgv, typ, true);
        }

        public bool makeExcelFile(DataGridView dgv, string typ, bool deleteXLS)
        {
            try
            {
                 FileInfo tmpFile = new FileInfo("servis.xlsx");
                // When the file is kept, the package opens it and adds a sheet. A sheet name that
                // already exists makes this fail, and the failure ends in the catch.
                if ((tmpFile.Exists)&(deleteXLS))
                {
                    tmpFile.Delete();
                    // A new FileInfo is made so the package does not rely on the cached state of
                    // the deleted file.
                    tmpFile = new FileInfo("servis.xlsx");
                }
                //EXCEL
                using (ExcelPackage excelPackage = new ExcelPackage(tmpFile))
                {
                    ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add(typ.ToString());

                    //HEADER
                    int colCount = 0;
                    // Only visible columns advance col, so hidden columns leave no gaps, and
                    // colCount sets the width of the header style.
                    int col = 1;
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        if (!dgv.Columns[i].Visible)
                        {
                            continue;
                        }
                        colCount++;
                        worksheet.Cells[1, col].Value = dgv.Columns[i].HeaderText;
                        col++;
                    }

                    //DATA
                    for (int row = 0; row < dgv.Rows.Count; row++)
                    {
                        // Data starts at sheet row 2 because row 1 holds the headers.
                        col = 1;
                        for (int cell = 0; cell< dgv.Columns.Count; cell++)
                        {
                            if (!dgv.Columns[cell].Visible)
                                continue;
                            
                            ExcelRange r = worksheet.Cells[row + 2, col];
                            col++;
                            r.Value = dgv[cell, row].Value;
                            // Text format is the default. The checks below override it, testing
                            // the trimmed text of the value.
                            r.Style.Numberformat.Format = "@";
                            // Dates are read as the program's own hosts wrote them, whatever the culture here.
                            object v = dgv[cell, row].Value;
                            // Other values are turned to text with Convert.ToString, which uses
                            // the current culture.
                            string s = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v).Trim();
                            
                            //format złotowy uwzględniając ułamki
                            if (Regex.IsMatch(s, "^[0-9]{1,10},[0-9]{1,2}$"))
                            {
                                // Matches up to 10 digits, a comma and 1 or 2 decimals, such as
                                // "1234,50". Negative numbers or numbers with a dot keep the text
                                // format.
                                r.Style.Numberformat.Format = "#,##0.00";
                            }
                            
                            //format liczby całkowitej
                            if(Regex.IsMatch(s, "^[0-9]{1,10}$"))
                            {
                                // Only plain digit strings of up to 10 digits get the integer
                                // format.
                                r.Style.Numberformat.Format = "#0";                                
                            }

                            //format data
                            if(Regex.IsMatch(s, "^[0-9]{4}-[0-9]{2}-[0-9]{2} 00:00:00$"))
                            {
                                // Only timestamps at exactly midnight match. The cell then holds
                                // just the date text, while other timestamps stay as full text.
                                string dataKonw = s.Split(' ')[0];
                                r.Value = dataKonw;
                                r.Style.Numberformat.Format = "yyyy-mm-dd";
                            }
                        }
                    }

                    //styl nagłówka
                    using (ExcelRange objRange = worksheet.Cells[1, 1, 1, colCount])
                    {
                        //Set Font
                        objRange.Style.Font.Bold = true;
                        // Styles the header cells 1 through colCount of row 1.
                        objRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        objRange.Style.Fill.BackgroundColor.SetColor(Color.DarkBlue);
                        objRange.Style.Font.Color.SetColor(Color.White);
                    }

                    //Specify Page Header title
                    worksheet.HeaderFooter.OddHeader.CenteredText = "&24&U&\"Arial,Regular Bold\"" + typ.ToUpper();

                    //Specify footer lines
                    worksheet.HeaderFooter.OddFooter.RightAlignedText = string.Format("Strona {0} of {1}", "&P", "&N");
                    // &P and &N give the page and page count, &A gives the sheet name, and &Z&F
                    // give the file path and name.
                    worksheet.HeaderFooter.OddFooter.CenteredText = "&A";
                    worksheet.HeaderFooter.OddFooter.LeftAlignedText = "&Z&F";

                    //Worksheet setup       
                    //ne pokazywac od razu naglowka itp                    
                    worksheet.View.PageLayoutView = false;

                    //Autofit columns
                    ((ExcelRangeBase)worksheet.Cells).AutoFitColumns(0, 50);

                    //Add some properties to the workbook (with custom properties)
                    excelPackage.Workbook.Properties.Title = "Invertory";
                    // The workbook properties are fixed text that does not depend on the grid.
                    excelPackage.Workbook.Properties.Author = "Adam Nowak";
                    excelPackage.Workbook.Properties.Comments = "This sample demonstrates how to create an Excel 2007 workbook using EPPlus";
                    excelPackage.Workbook.Properties.Company = "AdventureWorks Inc.";
                    excelPackage.Workbook.Properties.SetCustomPropertyValue("Checked by", "Adam Nowak");
                    excelPackage.Workbook.Properties.SetCustomPropertyValue("AssemblyName", "EPPlus");

                    // Writes servis.xlsx, and the using block then disposes the package.
                    excelPackage.Save();
                }
                return true;
            }
            catch (Exception exx)
            {
                // Errors from file access, a locked file or EPPlus end here rather than
                // propagating to the caller.
                MessageBox.Show(exx.Message);
                return false;
            }
        }
    }
}
